using Waiter.Shared.Domain.OrderAggregate;

namespace Waiter.Mobile.Core.UI.Pages.OrdersPage.Sorters;

/// <summary>
/// By the number of the order's first table; orders without a numbered table come after the others when ascending.
/// </summary>
public class SortByTable(SortOrder sortOrder) : ISorting
{
    public SortOrder SortOrder { get; } = sortOrder;

    public IComparable GetKey(Order order) =>
        order.Tables is [var table, ..] && int.TryParse(table.Alias, out var number) ? number : int.MaxValue;
}
