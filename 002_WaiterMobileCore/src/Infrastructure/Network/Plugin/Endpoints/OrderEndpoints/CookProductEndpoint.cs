using System;
using System.Net.Http;

namespace Waiter.Mobile.Core.Infrastructure.Network.Plugin.Endpoints.OrderEndpoints
{
    /// <summary>
    /// Tells the kitchen to start cooking one item of the order.
    /// </summary>
    public class CookProductEndpoint : OrderEndpoint
    {
        public CookProductEndpoint(Guid orderId, Guid itemId)
            : base(orderId, HttpMethod.Put, $"/items/{itemId}/cook")
        {
        }
    }
}
