namespace Waiter.Mobile.Core.UI.Pages.OrdersPage;

/// <summary>
/// Whose orders the orders list shows.
/// </summary>
public enum FilterType
{
    MyOrders = 0,
    AllOrders = 1
}
