namespace Waiter.Shared.Domain.MenuAggregate;

/// <summary>
/// A dish, drink, modifier, coperto or service of the menu.
/// </summary>
public record Product
{
    public Guid Id { get; init; }

    public string Name { get; init; } = string.Empty;

    public decimal Price { get; init; }

    public bool CanSetOpenPrice { get; init; }

    /// <summary>
    /// A marked product needs its marking code scanned before the order is closed.
    /// </summary>
    public bool IsMarked { get; init; }
}
