using System.Net.Http;
using Waiter.Shared.Domain;

namespace Waiter.Mobile.Core.Infrastructure.Network.Plugin.Endpoints
{
    /// <summary>
    /// Gets the restaurant's settings, read once at login.
    /// </summary>
    public class GetConfigurationEndpoint : PluginEndpoint<RestaurantConfiguration>
    {
        public GetConfigurationEndpoint() : base(HttpMethod.Get, "api/v1/configuration")
        {
        }
    }
}
