namespace Waiter.Shared.Domain;

/// <summary>
/// A reason the restaurant accepts for removing printed items.
/// </summary>
public record DeletionReason(Guid Id, string Name);
