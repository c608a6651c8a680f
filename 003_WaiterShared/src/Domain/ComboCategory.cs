using Waiter.Shared.Domain.ComboAggregate;

namespace Waiter.Shared.Domain;

/// <summary>
/// A category of combos offered to an order.
/// </summary>
public record ComboCategory
{
    public Guid Id { get; init; }

    public string Name { get; init; } = string.Empty;

    public IReadOnlyList<Combo> Combos { get; init; } = [];
}
