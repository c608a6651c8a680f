namespace Waiter.Mobile.Core.UI.Pages.OrdersPage.Sorters;

/// <summary>
/// The two directions differ by the Ascending bit, so XOR with Ascending flips one into the other.
/// </summary>
public enum SortOrder
{
    Descending = 0,
    Ascending = 1
}
