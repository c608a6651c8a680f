namespace Waiter.Shared.Domain;

/// <summary>
/// A category of combos offered to an order.
/// </summary>
public record ComboCategory;
