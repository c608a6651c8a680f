namespace Waiter.Shared.Domain.Food.OutOfStock;

/// <summary>
/// A product that is running out: <see cref="Id"/> is the product's id and <see cref="Amount"/>
/// what is left of it, 0 when it is stopped.
/// </summary>
public record OutOfStockPosition(Guid Id, string Name, decimal Amount);
