/*
 * Records the comment text for one order item. Save sends the order id, item id and comment to
 * SetOrderItemComment, and ObjectId is the item id.
 */
using System;
using System.Threading.Tasks;
using Waiter.Mobile.Core.Infrastructure.Repositories;
using Waiter.Shared.Domain.OrderAggregate;

namespace Waiter.Mobile.Core.Application.OrderRepositoryManager.OrderChanges
{
    public class SetOrderItemCommentChange : OrderChange
    {
        private readonly Order _order;
        private readonly Guid _itemId;
        private readonly string _comment;

        public SetOrderItemCommentChange(Order order, Guid itemId, string comment)
        {
            _order = order;
            _itemId = itemId;
            _comment = comment;
        }

        public override Guid ObjectId => _itemId;

        public override Task Save(IOrderRepository orderRepository)
        {
            // The comment is passed on as given. Removing a comment goes through
            // DeleteOrderItemCommentChange instead.
            return orderRepository.SetOrderItemComment(_order.Id, _itemId, _comment);
        }
    }
}
