using Waiter.Shared.Domain.OrderAggregate;

namespace Waiter.Shared.Network.DTO;

/// <summary>
/// The body that turns a booking into an order: the type the new order gets.
/// </summary>
public record ActivateReserveRequestDto(OrderType OrderType);
