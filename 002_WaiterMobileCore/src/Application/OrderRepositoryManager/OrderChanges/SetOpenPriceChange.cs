/*
 * Records an open price for one order item. Save passes the order id, item id and decimal value to
 * SetOpenPrice, and ObjectId is the item id.
 */
using System;
using System.Threading.Tasks;
using Waiter.Mobile.Core.Infrastructure.Repositories;
using Waiter.Shared.Domain.OrderAggregate;

namespace Waiter.Mobile.Core.Application.OrderRepositoryManager.OrderChanges
{
    public class SetOpenPriceChange : OrderChange
    {
        private readonly Order _order;
        private readonly Guid _itemId;
        private readonly decimal _value;

        public SetOpenPriceChange(Order order, Guid itemId, decimal value)
        {
            _order = order;
            _itemId = itemId;
            _value = value;
        }

        public override Guid ObjectId => _itemId;

        public override Task Save(IOrderRepository orderRepository)
        {
            // The value is passed on as given, with no range or sign check here.
            return orderRepository.SetOpenPrice(_order.Id, _itemId, _value);
        }
    }
}
