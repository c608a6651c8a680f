using System;
using System.Net.Http;
using Waiter.Shared.Domain.OrderAggregate;

namespace Waiter.Mobile.Core.Infrastructure.Network.Plugin.Endpoints.OrderEndpoints
{
    /// <summary>
    /// Records the scanned marking code of an item; the code is the JSON body.
    /// </summary>
    public class SetMarkingCodeEndpoint : OrderEndpoint
    {
        private readonly MarkingCodeInfo _markingCodeInfo;

        public SetMarkingCodeEndpoint(Guid orderId, Guid itemId, MarkingCodeInfo markingCodeInfo)
            : base(orderId, HttpMethod.Put, $"/items/{itemId}/marking-code")
        {
            _markingCodeInfo = markingCodeInfo;
        }

        public override HttpContent CreateContent() => ToJson(_markingCodeInfo);
    }
}
