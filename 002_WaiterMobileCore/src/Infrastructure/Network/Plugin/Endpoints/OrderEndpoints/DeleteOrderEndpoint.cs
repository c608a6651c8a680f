/*
 * Sends DELETE for a whole order, with no body.
 */
using System;
using System.Net.Http;

namespace Waiter.Mobile.Core.Infrastructure.Network.Plugin.Endpoints.OrderEndpoints
{
    /// <summary>
    /// Deletes the whole order.
    /// </summary>
    public class DeleteOrderEndpoint : OrderEndpoint
    {
        /// <summary>
        /// The empty path appends nothing, so the URL is api/v2/orders/{orderId}.
        /// </summary>
        public DeleteOrderEndpoint(Guid orderId)
            : base(orderId, HttpMethod.Delete, "")
        {
        }
    }
}
