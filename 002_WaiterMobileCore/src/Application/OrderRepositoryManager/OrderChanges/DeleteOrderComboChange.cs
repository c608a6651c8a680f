/*
 * Records removal of a combo from an order; only the combo's id is kept, and Save passes it with
 * the order's id to the repository's DeleteOrderCombo.
 */
using System;
using Waiter.Mobile.Core.Infrastructure.Repositories;
using Waiter.Shared.Domain.OrderAggregate;

namespace Waiter.Mobile.Core.Application.OrderRepositoryManager.OrderChanges
{
    public class DeleteOrderComboChange : OrderChange
    {
        private Order _order;
        private Guid _comboId;

        public DeleteOrderComboChange(Order order, Guid comboId)
        {
            _order = order;
            _comboId = comboId;
        }

        public override Guid ObjectId
        {
            // The removed combo's id is the ObjectId, the same kind of id AddComboChange reports
            // through its combo.
            get { return _comboId; }
        }

        public override System.Threading.Tasks.Task Save(IOrderRepository orderRepository)
        {
            return orderRepository.DeleteOrderCombo(_order.Id, _comboId);
        }
    }
}
