namespace Waiter.Mobile.Core.UI.Pages.Tables;

/// <summary>
/// Describes the status of the table.
/// </summary>
public enum TableState
{
    /// <summary>
    /// Order differs from OrderState: here ItemsPrinted is 2 and ItemsReady is 3, so never cast one
    /// enum to the other.
    /// </summary>
    Empty = 0,
    Unprinted = 1,
    ItemsPrinted = 2,
    ItemsReady = 3,
    ItemsServed = 4,
    GuestBill = 5
}
