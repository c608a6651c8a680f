/*
 * Gives the split page the logged-in session's restaurant configuration and passes a split of an
 * order item straight to the order repository, returning its task unawaited.
 */
using Waiter.Mobile.Core.Application;
using Waiter.Mobile.Core.Infrastructure.Repositories;
using Waiter.Shared.Domain;
using Waiter.Shared.Network.DTO;

namespace Waiter.Mobile.Core.UI.Pages.OrderItemSplitPage;

public class OrderItemSplitViewModelService(ILoginSession loginSession, IOrderRepository orderRepository) : IOrderItemSplitViewModelService
{
    public RestaurantConfiguration RestaurantConfiguration => loginSession.Configuration;

    public Task SplitOrderItem(Guid orderId, Guid orderItemId, IReadOnlyList<GuestSplit> splits) =>
        orderRepository.SplitOrderItem(orderId, orderItemId, splits);
}
