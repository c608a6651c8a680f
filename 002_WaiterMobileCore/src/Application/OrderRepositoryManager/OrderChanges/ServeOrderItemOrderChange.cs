/*
 * Records marking one order item as served. Save passes the order id and item id to ServeItem, and
 * ObjectId identifies the item.
 */
using System;
using System.Threading.Tasks;
using Waiter.Mobile.Core.Infrastructure.Repositories;
using Waiter.Shared.Domain.OrderAggregate;

namespace Waiter.Mobile.Core.Application.OrderRepositoryManager.OrderChanges
{
    public class ServeOrderItemOrderChange : OrderChange
    {
        private readonly Order _order;
        private readonly Guid _itemId;
        
        public ServeOrderItemOrderChange(Order order, Guid itemId)
        {
            _order = order;
            _itemId = itemId;
        }

        public override Guid ObjectId => _itemId;

        public override Task Save(IOrderRepository orderRepository)
        {
            // Paired with UnserveOrderItemOrderChange, which calls UnserveItem with the same two
            // ids.
            return orderRepository.ServeItem(_order.Id, _itemId);
        }
    }
}
