/*
 * Records the removal of one guest from an order. Save forwards it to
 * IOrderRepository.DeleteGuest, and ObjectId reports the guest id.
 */
using System;
using System.Threading.Tasks;
using Waiter.Mobile.Core.Infrastructure.Repositories;
using Waiter.Shared.Domain.OrderAggregate;

namespace Waiter.Mobile.Core.Application.OrderRepositoryManager.OrderChanges
{
    public class DeleteOrderGuestChange : OrderChange
    {
        private readonly Order _order;
        private readonly Guid _guestId;
        
        public DeleteOrderGuestChange(Order order, Guid guestId)
        {
            _order = order;
            _guestId = guestId;
        }

        public override Guid ObjectId => _guestId;

        public override Task Save(IOrderRepository orderRepository)
        {
            // Unlike the other changes here, this passes the whole Order rather than just its id.
            return orderRepository.DeleteGuest(_order, _guestId);
        }
    }
}
