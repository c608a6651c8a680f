/*
 * Records a new amount for one combo in an order. Save forwards the order id, combo id and amount
 * to SetOrderComboAmount, and ObjectId is the combo id.
 */
using System;
using System.Threading.Tasks;
using Waiter.Mobile.Core.Infrastructure.Repositories;
using Waiter.Shared.Domain.OrderAggregate;

namespace Waiter.Mobile.Core.Application.OrderRepositoryManager.OrderChanges
{
    public class SetOrderComboAmountChange : OrderChange
    {
        private readonly Order _order;
        private readonly Guid _comboId;
        /// <summary>
        /// Combo amounts are whole numbers here, unlike item amounts, which are decimal.
        /// </summary>
        private readonly int _amount;

        public SetOrderComboAmountChange(Order order, Guid comboId, int amount)
        {
            _order = order;
            _comboId = comboId;
            _amount = amount;
        }

        public override Guid ObjectId => _comboId;

        public override Task Save(IOrderRepository orderRepository)
        {
            return orderRepository.SetOrderComboAmount(_order.Id, _comboId, _amount);
        }
    }
}
