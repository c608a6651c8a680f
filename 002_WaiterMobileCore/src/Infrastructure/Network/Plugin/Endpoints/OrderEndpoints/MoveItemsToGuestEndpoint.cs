using System;
using System.Collections.Generic;
using System.Net.Http;

namespace Waiter.Mobile.Core.Infrastructure.Network.Plugin.Endpoints.OrderEndpoints
{
    /// <summary>
    /// Moves items of the order to one guest; the item ids are the JSON body.
    /// </summary>
    public class MoveItemsToGuestEndpoint : OrderEndpoint
    {
        private readonly IReadOnlyList<Guid> _itemIds;

        public MoveItemsToGuestEndpoint(Guid orderId, Guid guestId, IReadOnlyList<Guid> itemIds)
            : base(orderId, HttpMethod.Put, $"/guests/{guestId}/items")
        {
            _itemIds = itemIds;
        }

        public override HttpContent CreateContent() => ToJson(_itemIds);
    }
}
