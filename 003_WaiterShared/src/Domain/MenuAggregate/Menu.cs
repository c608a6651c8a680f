namespace Waiter.Shared.Domain.MenuAggregate;

/// <summary>
/// The restaurant's menu as the plugin server sends it. Sizes and modifiers are kept by product id.
/// </summary>
public class Menu
{
    private IReadOnlyList<Product>? _allProducts;

    public ProductGroup RootGroup { get; init; } = new();

    public List<QuickMenuPage> QuickMenuPages { get; init; } = [];

    public Dictionary<Guid, List<ProductSize>> Sizes { get; init; } = [];

    public Dictionary<Guid, List<ModifierChild>> SimpleModifiers { get; init; } = [];

    public Dictionary<Guid, List<ModifierGroupChild>> GroupModifiers { get; init; } = [];

    /// <summary>
    /// Every product of the group tree, gathered once.
    /// </summary>
    public IReadOnlyList<Product> AllProducts => _allProducts ??= AllGroups().SelectMany(x => x.Products).ToList();

    /// <summary>
    /// Groups are not limited to sections (their products are), so the section does not hide one.
    /// </summary>
    public ProductGroup? FindGroup(Guid id, Section section) => AllGroups().FirstOrDefault(x => x.Id == id);

    public IEnumerable<QuickMenuPage> GetQuickMenuTabs(Section section) =>
        QuickMenuPages.Where(x => x.SectionIds.Count == 0 || x.SectionIds.Contains(section.Id));

    public IEnumerable<ProductSize> GetSizes(Product product) => Sizes.GetValueOrDefault(product.Id) ?? [];

    public IEnumerable<ModifierChild> GetSimpleModifiers(Product product) => SimpleModifiers.GetValueOrDefault(product.Id) ?? [];

    public IEnumerable<ModifierGroupChild> GetGroupModifiers(Product product) => GroupModifiers.GetValueOrDefault(product.Id) ?? [];

    /// <summary>
    /// The root and every group under it, parents before their children.
    /// </summary>
    public IEnumerable<ProductGroup> AllGroups()
    {
        var stack = new Stack<ProductGroup>([RootGroup]);
        while (stack.TryPop(out var group))
        {
            yield return group;
            foreach (var child in group.Groups.Reverse())
                stack.Push(child);
        }
    }
}
