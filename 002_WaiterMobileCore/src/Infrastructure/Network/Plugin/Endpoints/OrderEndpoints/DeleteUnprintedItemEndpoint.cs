using System;
using System.Net.Http;

namespace Waiter.Mobile.Core.Infrastructure.Network.Plugin.Endpoints.OrderEndpoints
{
    /// <summary>
    /// Removes an item the kitchen has not been sent yet.
    /// </summary>
    public class DeleteUnprintedItemEndpoint : OrderEndpoint
    {
        public DeleteUnprintedItemEndpoint(Guid orderId, Guid itemId)
            : base(orderId, HttpMethod.Delete, $"/items/{itemId}")
        {
        }
    }
}
