namespace Waiter.Shared.Domain;

/// <summary>
/// A hall of the restaurant with its tables.
/// </summary>
public record Section(Guid Id, string Name, IReadOnlyList<Table> Tables)
{
    public bool KitchenCoursesEnabled { get; init; }

    /// <summary>
    /// Whether the waiter may comment the items of the hall's orders.
    /// </summary>
    public bool CommentsEnabled { get; init; } = true;
}
