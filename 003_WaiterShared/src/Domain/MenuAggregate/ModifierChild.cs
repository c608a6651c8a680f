namespace Waiter.Shared.Domain.MenuAggregate;

/// <summary>
/// A modifier as the menu offers it for one product or modifier group.
/// </summary>
public record ModifierChild(Product Product)
{
    public int DefaultAmount { get; init; }

    /// <summary>
    /// Units the guest must take; above zero the modifier must be chosen.
    /// </summary>
    public int MinAmount { get; init; }

    /// <summary>
    /// Units given free of charge.
    /// </summary>
    public int FreeAmount { get; init; }

    /// <summary>
    /// Charged once per order line, not per unit of the line.
    /// </summary>
    public bool IsAbsoluteAmount { get; init; }
}
