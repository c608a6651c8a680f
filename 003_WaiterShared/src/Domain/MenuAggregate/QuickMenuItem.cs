namespace Waiter.Shared.Domain.MenuAggregate;

/// <summary>
/// An item of a quick menu page: a product when <see cref="Product"/> is set, else the group of
/// <see cref="ProductGroupId"/>.
/// </summary>
public record QuickMenuItem(Guid ProductGroupId, Product? Product);
