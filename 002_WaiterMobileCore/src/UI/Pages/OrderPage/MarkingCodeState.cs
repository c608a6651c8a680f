/*
 * Marking-code status of an order item: not marked, scan required, or scanned.
 */
namespace Waiter.Mobile.Core.UI.Pages.OrderPage
{
    public enum MarkingCodeState
    {
        NotMarked = 0,
        ScanRequired = 1,
        Scanned = 2
    }
}
