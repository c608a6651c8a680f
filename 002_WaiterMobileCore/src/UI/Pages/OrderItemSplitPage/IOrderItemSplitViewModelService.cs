/*
 * Splits one order item among guests, taking the order id, the item id and the per-guest splits;
 * also exposes the restaurant configuration.
 */
using System;
using System.Collections.Generic;
using Waiter.Shared.Domain;
using Waiter.Shared.Network.DTO;

namespace Waiter.Mobile.Core.UI.Pages.OrderItemSplitPage
{
    public interface IOrderItemSplitViewModelService
    {
        RestaurantConfiguration RestaurantConfiguration { get; }

        System.Threading.Tasks.Task SplitOrderItem(Guid orderId, Guid orderItemId, IReadOnlyList<GuestSplit> splits);
    }
}
