using System.Net.Http;
using Waiter.Shared.Domain;

namespace Waiter.Mobile.Core.Infrastructure.Network.Plugin.Endpoints
{
    /// <summary>
    /// Asks a plugin server which terminal it is; it answers without a logged-in waiter, so it
    /// also tells whether an address is reachable.
    /// </summary>
    public class GetTerminalEndpoint : PluginEndpoint<Terminal>
    {
        public GetTerminalEndpoint() : base(HttpMethod.Get, "api/v1/terminal")
        {
        }
    }
}
