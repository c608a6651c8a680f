namespace Waiter.Shared.Domain.MenuAggregate;

/// <summary>
/// A tab of hand-picked products and groups beside the menu tree.
/// </summary>
public record QuickMenuPage(string Name, IReadOnlyList<QuickMenuItem> Items)
{
    /// <summary>
    /// The sections the page is shown in; empty means every section.
    /// </summary>
    public IReadOnlyList<Guid> SectionIds { get; init; } = [];
}
