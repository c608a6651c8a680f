using System;
using System.Collections.Generic;
using System.Net.Http;
using Waiter.Shared.Domain.OrderAggregate;

namespace Waiter.Mobile.Core.Infrastructure.Network.Plugin.Endpoints.OrderEndpoints
{
    /// <summary>
    /// Moves items of the order to a new order on the same tables and gets that order; the item
    /// ids are the JSON body.
    /// </summary>
    public class MoveItemsToNewOrderEndpoint : OrderEndpoint<Order>
    {
        private readonly IReadOnlyList<Guid> _itemIds;

        public MoveItemsToNewOrderEndpoint(Guid orderId, IReadOnlyList<Guid> itemIds)
            : base(orderId, HttpMethod.Post, "/items/move")
        {
            _itemIds = itemIds;
        }

        public override HttpContent CreateContent() => ToJson(_itemIds);
    }
}
