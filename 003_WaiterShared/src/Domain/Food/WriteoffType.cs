namespace Waiter.Shared.Domain.Food;

/// <summary>
/// At whose expense removed printed items are written off.
/// </summary>
public enum WriteoffType
{
    OnHouse,
    OnOrderWaiter,
    OnAnotherEmployee
}
