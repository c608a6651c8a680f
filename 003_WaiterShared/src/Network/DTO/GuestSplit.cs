namespace Waiter.Shared.Network.DTO;

/// <summary>
/// One guest's share of an order item when the item is split between guests.
/// </summary>
public record GuestSplit(Guid GuestId, decimal Amount);
