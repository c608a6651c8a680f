namespace Waiter.Shared.Domain.Food.OutOfStock;

/// <summary>
/// The products the kitchen is running out of.
/// </summary>
public record OutOfStockList(IReadOnlyList<OutOfStockPosition> Positions)
{
    public bool Contains(Guid productId) => Positions.Any(x => x.Id == productId);
}
