namespace Waiter.Shared.Domain.Food.OutOfStock;

/// <summary>
/// Positions of one product are equal whatever is left of it.
/// </summary>
public class OutOfStockPositionComparer : IEqualityComparer<OutOfStockPosition>
{
    public bool Equals(OutOfStockPosition? x, OutOfStockPosition? y) => x?.Id == y?.Id;

    public int GetHashCode(OutOfStockPosition obj) => obj.Id.GetHashCode();
}
