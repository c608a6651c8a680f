/*
 * Sorts by the state GetState computes, in the enum's value order.
 */
using Waiter.Shared.Domain.OrderAggregate;

namespace Waiter.Mobile.Core.UI.Pages.OrdersPage.Sorters;

public class SortByOrderState(SortOrder sortOrder) : ISorting
{
    public SortOrder SortOrder { get; } = sortOrder;

    public IComparable GetKey(Order order) => order.GetState();
}
