using System;
using System.Net.Http;

namespace Waiter.Mobile.Core.Infrastructure.Network.Plugin.Endpoints.OrderEndpoints
{
    /// <summary>
    /// Mixes an item with the next one into one dish.
    /// </summary>
    public class MixOrderItemsEndpoint : OrderEndpoint
    {
        public MixOrderItemsEndpoint(Guid orderId, Guid itemId, Guid nextItemId)
            : base(orderId, HttpMethod.Post, $"/items/{itemId}/mix?with={nextItemId}")
        {
        }
    }
}
