/*
 * Records a modifier list for one order item. Save passes the order id, item id and list to
 * SetOrderItemModifiers, and ObjectId is the item id.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Waiter.Mobile.Core.Infrastructure.Repositories;
using Waiter.Shared.Domain.OrderAggregate;

namespace Waiter.Mobile.Core.Application.OrderRepositoryManager.OrderChanges
{
    public class SetOrderItemModifiersOrderChange : OrderChange
    {
        private readonly Order _order;
        private readonly Guid _itemId;
        private readonly IReadOnlyList<OrderModifier> _modifiers;

        public SetOrderItemModifiersOrderChange(Order order, Guid itemId, IReadOnlyList<OrderModifier> modifiers)
        {
            _order = order;
            _itemId = itemId;
            // The list reference is kept, not copied, so it reflects any edits made to the
            // underlying collection before Save runs.
            _modifiers = modifiers;
        }

        public override Guid ObjectId => _itemId;

        public override Task Save(IOrderRepository orderRepository)
        {
            return orderRepository.SetOrderItemModifiers(_order.Id, _itemId, _modifiers);
        }
    }
}
