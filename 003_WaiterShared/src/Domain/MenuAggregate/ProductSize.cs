namespace Waiter.Shared.Domain.MenuAggregate;

public record ProductSize(Guid Id, decimal Price)
{
    /// <summary>
    /// The size a new line of the product gets when none is chosen.
    /// </summary>
    public bool IsDefault { get; init; }

    public string Name { get; init; } = string.Empty;

    /// <summary>
    /// Where the size stands among the product's sizes.
    /// </summary>
    public int Index { get; init; }
}
