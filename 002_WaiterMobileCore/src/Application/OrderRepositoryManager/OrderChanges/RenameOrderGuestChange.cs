/*
 * Records renaming one guest of an order. Save sends the order id, guest id and new name to
 * RenameOrderGuest, and ObjectId is the guest id.
 */
using System;
using System.Threading.Tasks;
using Waiter.Mobile.Core.Infrastructure.Repositories;
using Waiter.Shared.Domain.OrderAggregate;

namespace Waiter.Mobile.Core.Application.OrderRepositoryManager.OrderChanges
{
    public class RenameOrderGuestChange : OrderChange
    {
        private readonly Order _order;
        private readonly Guid _guestId;
        private readonly string _name;
        
        public RenameOrderGuestChange(Order order, Guid guestId, string name)
        {
            _order = order;
            _guestId = guestId;
            _name = name;
        }

        public override Guid ObjectId => _guestId;

        public override Task Save(IOrderRepository orderRepository)
        {
            // The name is forwarded unchanged, with no check here for null or empty text.
            return orderRepository.RenameOrderGuest(_order.Id, _guestId, _name);
        }
    }
}
