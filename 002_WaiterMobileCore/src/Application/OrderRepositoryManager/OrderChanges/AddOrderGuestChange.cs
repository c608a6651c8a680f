/*
 * Defers adding a guest to an order: the whole Order and Guest objects are kept and passed to the
 * repository's AddGuest when Save runs, unlike the item changes here that store only the order's
 * id.
 */
using System;
using System.Threading.Tasks;
using Waiter.Mobile.Core.Infrastructure.Repositories;
using Waiter.Shared.Domain.OrderAggregate;

namespace Waiter.Mobile.Core.Application.OrderRepositoryManager.OrderChanges
{
    public class AddOrderGuestChange : OrderChange
    {
        private Order _order;
        private Guest _guest;


        public AddOrderGuestChange(Order order, Guest guest)
        {
            _order = order;
            _guest = guest;
        }

        public override Guid ObjectId
        {
            get
            {
                // The guest's id identifies this change, since the guest is the object being
                // added.
                return _guest.Id;
            }
        }

        public override Task Save(IOrderRepository orderRepository)
        {
            return orderRepository.AddGuest(_order, _guest);
        }
    }
}
