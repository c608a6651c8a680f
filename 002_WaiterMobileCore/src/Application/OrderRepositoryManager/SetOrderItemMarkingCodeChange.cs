/*
 * Records setting marking code details on one order item; the constructor stores the order, item
 * id and MarkingCodeInfo, and Save sends them to the repository's SetMarkingCode, returning its
 * task for the caller to await.
 */
using System;
using System.Threading.Tasks;
using Waiter.Mobile.Core.Infrastructure.Repositories;
using Waiter.Shared.Domain.OrderAggregate;
using Waiter.Mobile.Core.Application.OrderRepositoryManager.OrderChanges;

namespace Waiter.Mobile.Core.Application.OrderRepositoryManager
{
    public class SetOrderItemMarkingCodeChange : OrderChange
    {
        private Order _order;
        private Guid _itemId;
        private MarkingCodeInfo _markingCodeInfo;

        public SetOrderItemMarkingCodeChange(Order order, Guid itemId, MarkingCodeInfo markingCodeInfo)
        {
            _order = order;
            _itemId = itemId;
            _markingCodeInfo = markingCodeInfo;
        }

        /// <summary>
        /// Keyed by the item whose marking code changes, not by the order that holds it.
        /// </summary>
        public override Guid ObjectId => _itemId;

        public override Task Save(IOrderRepository orderRepository)
        {
            // The order id is taken from the stored Order when Save runs, while the item id and
            // marking info are the values given at construction.
            return orderRepository.SetMarkingCode(_order.Id, _itemId, _markingCodeInfo);
        }
    }
}
