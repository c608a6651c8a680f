namespace Waiter.Mobile.Core.UI.Pages.OrdersPage;

/// <summary>
/// Represents the state of an order.
/// </summary>
public enum OrderState
{
    /// <summary>
    /// Values are explicit; keep them fixed if states are stored or compared as numbers.
    /// </summary>
    Empty = 0,
    HasUnprintedItems = 1,
    ItemsReady = 2,
    ItemsPrinted = 3,
    ItemsServed = 4,
    GuestBill = 5
}
