using System;
using System.Net.Http;
using Waiter.Shared.Network.DTO;

namespace Waiter.Mobile.Core.Infrastructure.Network.Plugin.Endpoints.OrderEndpoints
{
    /// <summary>
    /// Writes off printed items of the order with a reason; the removal is the JSON body.
    /// </summary>
    public class RemovePrintedItemsEndpoint : OrderEndpoint
    {
        private readonly RemovePrintedItemsDto _removal;

        public RemovePrintedItemsEndpoint(Guid orderId, RemovePrintedItemsDto removal)
            : base(orderId, HttpMethod.Post, "/items/write-off")
        {
            _removal = removal;
        }

        public override HttpContent CreateContent() => ToJson(_removal);
    }
}
