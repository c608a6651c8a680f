/*
 * Records a size choice for one order item. Save sends the order id, item id and the size's id to
 * SetOrderItemSize, and ObjectId is the item id.
 */
using System;
using System.Threading.Tasks;
using Waiter.Mobile.Core.Infrastructure.Repositories;
using Waiter.Shared.Domain.MenuAggregate;
using Waiter.Shared.Domain.OrderAggregate;

namespace Waiter.Mobile.Core.Application.OrderRepositoryManager.OrderChanges
{
    public class SetOrderItemSizeChange : OrderChange
    {
        private readonly Order _order;
        private readonly Guid _itemId;
        private readonly ProductSize _size;
        
        public SetOrderItemSizeChange(Order order, Guid itemId, ProductSize size)
        {
            _order = order;
            _itemId = itemId;
            _size = size;
        }
        
        public override Guid ObjectId => _itemId;

        public override Task Save(IOrderRepository orderRepository)
        {
            // Only the ProductSize's Id reaches the repository. A null size would throw here, at
            // save time rather than at construction.
            return orderRepository.SetOrderItemSize(_order.Id, _itemId, _size.Id);
        }
    }
}
