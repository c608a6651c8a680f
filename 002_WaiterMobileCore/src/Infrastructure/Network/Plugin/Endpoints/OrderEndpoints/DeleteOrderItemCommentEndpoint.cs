/*
 * Sends DELETE to clear one item's comment; the request has no body.
 */
using System;
using System.Net.Http;

namespace Waiter.Mobile.Core.Infrastructure.Network.Plugin.Endpoints.OrderEndpoints
{
    /// <summary>
    /// Clears the comment of an item.
    /// </summary>
    public class DeleteOrderItemCommentEndpoint : OrderEndpoint
    {
        /// <summary>
        /// Through OrderEndpoint.GetUrl, the URL becomes
        /// api/v2/orders/{orderId}/items/{itemId}/comment.
        /// </summary>
        public DeleteOrderItemCommentEndpoint(Guid orderId, Guid itemId)
            : base(orderId, HttpMethod.Delete, $"/items/{itemId}/comment")
        {
        }
    }
}
