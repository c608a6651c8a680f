using System;
using System.Net.Http;
using Arbus.Network;

namespace Waiter.Mobile.Core.Infrastructure.Network.Plugin.Endpoints
{
    /// <summary>
    /// A request on one order of the plugin server that answers with no body the app reads. The
    /// path is appended to the order's address, e.g. "/items/{itemId}/unserve".
    /// </summary>
    public abstract class OrderEndpoint : ApiEndpoint
    {
        protected OrderEndpoint(Guid orderId, HttpMethod method, string path)
            : base(method, GetUrl(orderId, path))
        {
        }

        /// <summary>
        /// The one place the order route is written; the typed OrderEndpoint uses it too.
        /// </summary>
        internal static string GetUrl(Guid orderId, string path) => $"api/v2/orders/{orderId}{path}";
    }
}
