using Waiter.Shared.Domain.OrderAggregate;

namespace Waiter.Mobile.Core.UI.Pages.OrdersPage.Sorters;

/// <summary>
/// An order of the orders list: the key of each order and the direction.
/// </summary>
public interface ISorting
{
    SortOrder SortOrder { get; }

    IComparable GetKey(Order order);

    IEnumerable<Order> Sort(IEnumerable<Order> orders) =>
        SortOrder == SortOrder.Ascending ? orders.OrderBy(GetKey) : orders.OrderByDescending(GetKey);
}
