namespace Waiter.Shared.Domain.MenuAggregate;

/// <summary>
/// A group of the menu tree with its subgroups and products.
/// </summary>
public record ProductGroup
{
    public Guid Id { get; init; }

    public string Name { get; init; } = string.Empty;

    public IReadOnlyList<ProductGroup> Groups { get; init; } = [];

    public IReadOnlyList<Product> Products { get; init; } = [];
}
