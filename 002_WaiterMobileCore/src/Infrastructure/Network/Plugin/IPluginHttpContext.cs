using Arbus.Network;

namespace Waiter.Mobile.Core.Infrastructure.Network.Plugin
{
    /// <summary>
    /// Runs requests against the plugin server of the connected terminal, on behalf of the
    /// logged-in waiter.
    /// </summary>
    public interface IPluginHttpContext : IHttpClientContext
    {
    }
}
