using Waiter.Shared.Domain.MenuAggregate;

namespace Waiter.Shared.Domain.ComboAggregate;

/// <summary>
/// A set of menu products sold together at one price.
/// </summary>
public record Combo
{
    public Guid Id { get; init; }

    public string Name { get; init; } = string.Empty;

    public decimal Price { get; init; }

    /// <summary>
    /// Ids of the menu products of the set.
    /// </summary>
    public IReadOnlyList<Guid> Products { get; init; } = [];

    /// <summary>
    /// A combo can be sold only when each of its products is in the menu and sold in the section.
    /// </summary>
    public bool AllProductsAreInMenuAndInSection(Menu menu, Section section) =>
        Products.All(id => menu.AllProducts.Any(x => x.Id == id && x.IncludedInSection(section)));
}
