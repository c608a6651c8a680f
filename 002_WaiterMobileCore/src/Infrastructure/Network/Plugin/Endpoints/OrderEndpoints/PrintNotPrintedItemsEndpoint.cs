using System;
using System.Collections.Generic;
using System.Net.Http;

namespace Waiter.Mobile.Core.Infrastructure.Network.Plugin.Endpoints.OrderEndpoints
{
    /// <summary>
    /// Sends the given unprinted items to the kitchen; the item ids are the JSON body.
    /// </summary>
    public class PrintNotPrintedItemsEndpoint : OrderEndpoint
    {
        private readonly IReadOnlyList<Guid> _itemIds;

        public PrintNotPrintedItemsEndpoint(Guid orderId, IReadOnlyList<Guid> itemIds)
            : base(orderId, HttpMethod.Post, "/print")
        {
            _itemIds = itemIds;
        }

        public override HttpContent CreateContent() => ToJson(_itemIds);
    }
}
