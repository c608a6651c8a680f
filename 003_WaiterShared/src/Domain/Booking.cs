namespace Waiter.Shared.Domain;

/// <summary>
/// A table reservation.
/// </summary>
public record Booking(Guid Id, Guid TableId);
