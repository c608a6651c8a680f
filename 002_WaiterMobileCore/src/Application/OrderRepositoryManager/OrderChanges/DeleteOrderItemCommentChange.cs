/*
 * Records clearing the comment on one order item. Save forwards the order id and item id to
 * DeleteOrderItemComment, and ObjectId is the item id.
 */
using System;
using System.Threading.Tasks;
using Waiter.Mobile.Core.Infrastructure.Repositories;
using Waiter.Shared.Domain.OrderAggregate;

namespace Waiter.Mobile.Core.Application.OrderRepositoryManager.OrderChanges
{
    public class DeleteOrderItemCommentChange : OrderChange
    {
        private readonly Order _order;
        private readonly Guid _itemId;
        
        public DeleteOrderItemCommentChange(Order order, Guid itemId)
        {
            _order = order;
            _itemId = itemId;
        }

        public override Guid ObjectId => _itemId;

        public override Task Save(IOrderRepository orderRepository)
        {
            // The order's Id is read when Save runs, not when the change is constructed.
            return orderRepository.DeleteOrderItemComment(_order.Id, _itemId);
        }
    }
}
