/*
 * An order's loyalty level, its gift dishes as menu products, and wallet balances.
 */
using System.Collections.Generic;
using Waiter.Shared.Domain.MenuAggregate;

namespace Waiter.Shared.Network.DTO.Loyalty;

public record OrderLoyaltyResponseDto(string Level, IReadOnlyList<Product> GiftDishes, IReadOnlyList<WalletDto> Wallets);
