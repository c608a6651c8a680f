using System.Net.Http;
using Arbus.Network;

namespace Waiter.Mobile.Core.Infrastructure.Network.Plugin
{
    /// <summary>
    /// A request to the restaurant's plugin server. The URL is relative: the plugin context joins
    /// it to the address of the connected terminal.
    /// </summary>
    public abstract class PluginEndpoint<TResponse> : ApiEndpoint<TResponse>
    {
        protected PluginEndpoint(HttpMethod method, string url)
            : base(method, url)
        {
        }
    }
}
