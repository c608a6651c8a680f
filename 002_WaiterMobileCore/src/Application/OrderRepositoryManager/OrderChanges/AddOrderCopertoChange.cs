/*
 * Queues an OrderCoperto item for one guest of an order; Save hands the stored order id, guest id
 * and item to the repository's AddOrderCoperto and returns that task for the caller to await.
 */
using System;
using System.Threading.Tasks;
using Waiter.Mobile.Core.Infrastructure.Repositories;
using Waiter.Shared.Domain.OrderAggregate;

namespace Waiter.Mobile.Core.Application.OrderRepositoryManager.OrderChanges
{
    public class AddOrderCopertoChange : OrderChange
    {
        private Guid _orderId;
        private Guid _guestId;
        private OrderCoperto _item;

        public AddOrderCopertoChange(Guid orderId, Guid guestId, OrderCoperto item)
        {
            _orderId = orderId;
            _guestId = guestId;
            _item = item;
        }

        /// <summary>
        /// Identified by the item's id, which is read from _item each time ObjectId is asked for.
        /// </summary>
        public override Guid ObjectId => _item.Id;

        public override Task Save(IOrderRepository orderRepository)
        {
            return orderRepository.AddOrderCoperto(_orderId, _guestId, _item);
        }
    }
}
