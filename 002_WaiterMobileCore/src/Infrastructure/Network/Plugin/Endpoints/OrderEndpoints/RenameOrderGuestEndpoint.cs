/*
 * Renames an order's guest by PUT, passing the new name in the query.
 */
using System;
using System.Net.Http;

namespace Waiter.Mobile.Core.Infrastructure.Network.Plugin.Endpoints.OrderEndpoints
{
    /// <summary>
    /// Renames a guest of the order.
    /// </summary>
    public class RenameOrderGuestEndpoint : OrderEndpoint
    {
        /// <summary>
        /// Escaping sends "A &amp; B" as A%20%26%20B, so the &amp; cannot start a second query
        /// parameter.
        /// </summary>
        public RenameOrderGuestEndpoint(Guid orderId, Guid guestId, string name)
            : base(orderId, HttpMethod.Put, $"/guests/{guestId}/name?value={Uri.EscapeDataString(name)}")
        {
        }
    }
}
