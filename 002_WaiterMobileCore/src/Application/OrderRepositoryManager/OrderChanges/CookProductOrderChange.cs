/*
 * Records cooking a single order item, identified by its id, and on Save forwards the order's id
 * and that item id to the repository's CookProduct, returning that task.
 */
using System;
using Waiter.Mobile.Core.Infrastructure.Repositories;
using Waiter.Shared.Domain.OrderAggregate;

namespace Waiter.Mobile.Core.Application.OrderRepositoryManager.OrderChanges
{
    public class CookProductOrderChange : OrderChange
    {
        private Order _order;
        private Guid _orderItemId;

        public CookProductOrderChange(Order order, Guid orderItemId)
        {
            _order = order;
            _orderItemId = orderItemId;
        }

        public override Guid ObjectId
        {
            // Keyed by the item id, not the order, so it names the exact item being cooked.
            get { return _orderItemId; }
        }

        public override System.Threading.Tasks.Task Save(IOrderRepository orderRepository)
        {
            return orderRepository.CookProduct(_order.Id, _orderItemId);
        }
    }
}
