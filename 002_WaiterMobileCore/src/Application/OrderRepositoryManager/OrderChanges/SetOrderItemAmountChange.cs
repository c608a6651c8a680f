/*
 * Records a new amount for one order item. Save forwards the order id, item id and amount to
 * SetOrderItemAmount, and ObjectId is the item id.
 */
using System;
using System.Threading.Tasks;
using Waiter.Mobile.Core.Infrastructure.Repositories;
using Waiter.Shared.Domain.OrderAggregate;

namespace Waiter.Mobile.Core.Application.OrderRepositoryManager.OrderChanges
{
    public class SetOrderItemAmountChange : OrderChange
    {
        private readonly Order _order;
        private readonly Guid _itemId;
        /// <summary>
        /// The amount is a decimal, so fractional amounts can be represented, unlike the int combo
        /// amount.
        /// </summary>
        private readonly decimal _amount;

        public SetOrderItemAmountChange(Order order, Guid itemId, decimal amount)
        {
            _order = order;
            _itemId = itemId;
            _amount = amount;
        }

        public override Guid ObjectId => _itemId;

        public override Task Save(IOrderRepository orderRepository)
        {
            return orderRepository.SetOrderItemAmount(_order.Id, _itemId, _amount);
        }
    }
}
