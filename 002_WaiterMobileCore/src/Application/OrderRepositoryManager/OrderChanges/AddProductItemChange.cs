/*
 * Queues an OrderProduct line for a guest on an order, storing the order's id rather than the
 * Order itself; Save forwards the ids and item to the repository's AddProductItem and returns its
 * task.
 */
using System;
using System.Threading.Tasks;
using Waiter.Mobile.Core.Infrastructure.Repositories;
using Waiter.Shared.Domain.OrderAggregate;

namespace Waiter.Mobile.Core.Application.OrderRepositoryManager.OrderChanges
{
    public class AddProductItemChange : OrderChange
    {
        private Guid _orderId;
        private Guid _guestId;
        private OrderProduct _item;


        public AddProductItemChange(Guid orderId, Guid guestId, OrderProduct item)
        {
            _orderId = orderId;
            _guestId = guestId;
            _item = item;
        }

        public override Guid ObjectId
        {
            // Keyed by the new product line's id rather than the order's or the guest's.
            get { return _item.Id; }
        }

        public override Task Save(IOrderRepository orderRepository)
        {
            return orderRepository.AddProductItem(_orderId, _guestId, _item);
        }
    }
}
