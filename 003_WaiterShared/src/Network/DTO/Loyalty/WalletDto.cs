/*
 * Named wallet balance, kept as decimal so money stays exact.
 */
namespace Waiter.Shared.Network.DTO.Loyalty;

public record WalletDto(string Name, decimal Balance);
