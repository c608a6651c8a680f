namespace Waiter.Shared.Domain;

/// <summary>
/// A hall of the restaurant with its tables.
/// </summary>
public record Section(Guid Id, string Name, IReadOnlyList<Table> Tables)
{
    public bool KitchenCoursesEnabled { get; init; }
}
