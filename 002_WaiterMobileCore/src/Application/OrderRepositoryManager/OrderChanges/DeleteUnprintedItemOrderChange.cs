/*
 * Records an unprinted-item deletion. Save passes the order id and item id to DeleteUnprintedItem,
 * and ObjectId is the item id.
 */
using System;
using System.Threading.Tasks;
using Waiter.Mobile.Core.Infrastructure.Repositories;
using Waiter.Shared.Domain.OrderAggregate;

namespace Waiter.Mobile.Core.Application.OrderRepositoryManager.OrderChanges
{
    public class DeleteUnprintedItemOrderChange : OrderChange
    {
        private readonly Order _order;
        private readonly Guid _itemId;
        
        public DeleteUnprintedItemOrderChange(Order order, Guid itemId)
        {
            _order = order;
            _itemId = itemId;
        }

        public override Guid ObjectId => _itemId;

        public override Task Save(IOrderRepository orderRepository)
        {
            // The repository task is returned without being awaited, so any failure surfaces to
            // whoever awaits Save.
            return orderRepository.DeleteUnprintedItem(_order.Id, _itemId);
        }
    }
}
