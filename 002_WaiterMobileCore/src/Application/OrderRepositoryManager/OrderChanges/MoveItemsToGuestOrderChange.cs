/*
 * Records moving a set of order items to one guest. Save passes the order id, guest id and item id
 * list to MoveItemsToGuest.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Waiter.Mobile.Core.Infrastructure.Repositories;
using Waiter.Shared.Domain.OrderAggregate;

namespace Waiter.Mobile.Core.Application.OrderRepositoryManager.OrderChanges
{
    public class MoveItemsToGuestOrderChange : OrderChange
    {
        private readonly Order _order;
        private readonly Guid _guestId;
        private readonly IReadOnlyList<Guid> _items;
        
        public MoveItemsToGuestOrderChange(Order order, Guid guestId, IReadOnlyList<Guid> items)
        {
            _order = order;
            _guestId = guestId;
            // The list reference is stored, not copied, so edits made to a mutable list before
            // Save runs are what gets sent.
            _items = items;
        }

        /// <summary>
        /// ObjectId is the target guest, not any of the moved items.
        /// </summary>
        public override Guid ObjectId => _guestId;

        public override Task Save(IOrderRepository orderRepository)
        {
            return orderRepository.MoveItemsToGuest(_order.Id, _guestId, _items);
        }
    }
}
