using Waiter.Shared.Enums;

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

    /// <summary>
    /// The course a new line of this product starts in.
    /// </summary>
    public CourseNumber DefaultCourse { get; init; }

    /// <summary>
    /// The sections the product is sold in; empty means every section.
    /// </summary>
    public IReadOnlyList<Guid> SectionIds { get; init; } = [];

    public IReadOnlyList<string> Barcodes { get; init; } = [];

    public bool IncludedInSection(Section section) => SectionIds.Count == 0 || SectionIds.Contains(section.Id);
}
