using MvvmCross.ViewModels;
using Waiter.Mobile.Core.UI.Pages.OrdersPage;
using Waiter.Shared.Domain;
using Waiter.Shared.Domain.OrderAggregate;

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

    /// <summary>
    /// The order's state as the orders list has it; an order with nothing in it is unprinted.
    /// </summary>
    private static TableState GetState(Order order) => order.GetState() switch
    {
        OrderState.GuestBill => TableState.GuestBill,
        OrderState.ItemsReady => TableState.ItemsReady,
        OrderState.ItemsPrinted => TableState.ItemsPrinted,
        OrderState.ItemsServed => TableState.ItemsServed,
        _ => TableState.Unprinted
    };
}
