using System;
using System.Net.Http;

namespace Waiter.Mobile.Core.Infrastructure.Network.Plugin.Endpoints
{
    /// <summary>
    /// A request on one order of the plugin server whose answer is read as
    /// <typeparamref name="TResponse"/>. The path is appended to the order's address.
    /// </summary>
    public abstract class OrderEndpoint<TResponse> : PluginEndpoint<TResponse>
    {
        protected OrderEndpoint(Guid orderId, HttpMethod method, string path)
            : base(method, OrderEndpoint.GetUrl(orderId, path))
        {
        }
    }
}
