/*
 * Records adding a combo to one guest of an order so the write can run later: the constructor
 * captures the order, guest id and combo, and Save forwards them to the repository's AddCombo,
 * returning that task for the caller to await.
 */
using System;
using System.Threading.Tasks;
using Waiter.Mobile.Core.Infrastructure.Repositories;
using Waiter.Shared.Domain.OrderAggregate;

namespace Waiter.Mobile.Core.Application.OrderRepositoryManager.OrderChanges
{
    public class AddComboChange : OrderChange
    {
        private Order _order;
        private Guid _guestId;
        private OrderCombo _combo;


        public AddComboChange(Order order, Guid guestId, OrderCombo combo)
        {
            _order = order;
            _guestId = guestId;
            _combo = combo;
        }

        public override Guid ObjectId
        {
            get
            {
                // The change is keyed by the combo's own id, not the order's.
                return _combo.Id;
            }
        }

        public override Task Save(IOrderRepository orderRepository)
        {
            return orderRepository.AddCombo(_order.Id, _guestId, _combo);
        }
    }
}
