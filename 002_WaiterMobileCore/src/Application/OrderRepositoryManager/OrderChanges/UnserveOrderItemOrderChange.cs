/*
 * Records reverting one order item to unserved. Save forwards the order id and item id to
 * UnserveItem, and ObjectId is the item id.
 */
using System;
using System.Threading.Tasks;
using Waiter.Mobile.Core.Infrastructure.Repositories;
using Waiter.Shared.Domain.OrderAggregate;

namespace Waiter.Mobile.Core.Application.OrderRepositoryManager.OrderChanges
{
    public class UnserveOrderItemOrderChange : OrderChange
    {
        private readonly Order _order;
        private readonly Guid _itemId;

        public UnserveOrderItemOrderChange(Order order, Guid itemId)
        {
            _order = order;
            _itemId = itemId;
        }

        public override Guid ObjectId => _itemId;

        public override Task Save(IOrderRepository orderRepository)
        {
            // The inverse of ServeOrderItemOrderChange, carrying the same fields.
            return orderRepository.UnserveItem(_order.Id, _itemId);
        }
    }
}
