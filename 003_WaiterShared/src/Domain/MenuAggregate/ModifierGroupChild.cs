namespace Waiter.Shared.Domain.MenuAggregate;

/// <summary>
/// A group of modifiers of a product; its FreeAmount is shared by the whole group.
/// </summary>
public record ModifierGroupChild(Guid Id, IReadOnlyList<ModifierChild> Items)
{
    public int FreeAmount { get; init; }

    /// <summary>
    /// Units the guest must choose from the group.
    /// </summary>
    public int MinAmount { get; init; }

    /// <summary>
    /// Units the guest may choose from the group; 1 makes it a choice of one.
    /// </summary>
    public int MaxAmount { get; init; }

    public string Name { get; init; } = string.Empty;
}
