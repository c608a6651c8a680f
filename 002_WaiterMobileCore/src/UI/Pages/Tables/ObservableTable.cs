using MvvmCross.ViewModels;
using Waiter.Shared.Domain;
using Waiter.Shared.Domain.OrderAggregate;
using Waiter.Shared.Enums;

namespace Waiter.Mobile.Core.UI.Pages.Tables;

/// <summary>
/// A table in the tables list: its hall, the open orders on it and its booking.
/// </summary>
public class ObservableTable(Table table, Section section, IReadOnlyList<Order> orders, Booking? booking) : MvxNotifyPropertyChanged
{
    public Table Table { get; } = table;

    public Section Section { get; } = section;

    public IReadOnlyList<Order> Orders { get; } = orders;

    public Booking? Booking { get; } = booking;

    public string Name => Table.Alias;

    /// <summary>
    /// With several orders on the table, the one furthest behind sets the state.
    /// </summary>
    public TableState State => Orders.Count == 0 ? TableState.Empty : Orders.Min(GetState);

    private static TableState GetState(Order order)
    {
        if (order.Status == OrderStatusInternal.GuestBillPrinted)
            return TableState.GuestBill;
        var products = order.Guests.SelectMany(x => x.Items).OfType<OrderProduct>().Where(x => !x.Deleted).ToList();
        if (products.Count == 0 || products.Any(x => x.Status < OrderItemStatusInternal.WaitingCooking))
            return TableState.Unprinted;
        if (products.Any(x => x.Status == OrderItemStatusInternal.Ready))
            return TableState.ItemsReady;
        return products.All(x => x.Status >= OrderItemStatusInternal.Served) ? TableState.ItemsServed : TableState.ItemsPrinted;
    }
}
