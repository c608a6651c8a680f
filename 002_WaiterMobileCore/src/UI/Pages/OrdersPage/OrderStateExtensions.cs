using Waiter.Shared.Domain.OrderAggregate;
using Waiter.Shared.Enums;

namespace Waiter.Mobile.Core.UI.Pages.OrdersPage;

public static class OrderStateExtensions
{
    /// <summary>
    /// The state of the order's live products, those of its combos among them: any unprinted one makes the order
    /// unprinted, then any ready one makes it ready.
    /// </summary>
    public static OrderState GetState(this Order order)
    {
        if (order.Status == OrderStatusInternal.GuestBillPrinted)
            return OrderState.GuestBill;
        var items = order.Guests.SelectMany(x => x.Items).ToList();
        var products = items.OfType<OrderProduct>().Concat(items.OfType<OrderCombo>().SelectMany(x => x.Skeleton.Values))
            .Where(x => !x.Deleted)
            .ToList();
        if (products.Count == 0)
            return OrderState.Empty;
        if (products.Any(x => x.Status < OrderItemStatusInternal.WaitingCooking))
            return OrderState.HasUnprintedItems;
        if (products.Any(x => x.Status == OrderItemStatusInternal.Ready))
            return OrderState.ItemsReady;
        return products.All(x => x.Status >= OrderItemStatusInternal.Served) ? OrderState.ItemsServed : OrderState.ItemsPrinted;
    }
}
