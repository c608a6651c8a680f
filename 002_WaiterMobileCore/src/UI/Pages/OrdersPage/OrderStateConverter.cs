/*
 * Lets a binding show an order's state; GetState computes it afresh on each conversion.
 */
using System.Globalization;
using MvvmCross.Converters;
using Waiter.Shared.Domain.OrderAggregate;

namespace Waiter.Mobile.Core.UI.Pages.OrdersPage;

public class OrderStateConverter : MvxValueConverter<Order, OrderState>
{
    protected override OrderState Convert(Order order, Type targetType, object? parameter, CultureInfo culture) => order.GetState();
}
