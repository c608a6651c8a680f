namespace Waiter.Shared.Domain.MenuAggregate;

/// <summary>
/// The restaurant's menu as the plugin server sends it. Sizes and modifiers are kept by product id.
/// </summary>
public class Menu
{
    public Dictionary<Guid, List<ProductSize>> Sizes { get; init; } = [];

    public Dictionary<Guid, List<ModifierChild>> SimpleModifiers { get; init; } = [];

    public Dictionary<Guid, List<ModifierGroupChild>> GroupModifiers { get; init; } = [];

    public IEnumerable<ProductSize> GetSizes(Product product) => Sizes.GetValueOrDefault(product.Id) ?? [];

    public IEnumerable<ModifierChild> GetSimpleModifiers(Product product) => SimpleModifiers.GetValueOrDefault(product.Id) ?? [];

    public IEnumerable<ModifierGroupChild> GetGroupModifiers(Product product) => GroupModifiers.GetValueOrDefault(product.Id) ?? [];
}
