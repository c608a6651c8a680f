using System.Net.Http;
using Waiter.Mobile.Core.Application;

namespace Waiter.Mobile.Core.Infrastructure.Network.Plugin.Endpoints
{
    /// <summary>
    /// Gets the restaurant's cover charge settings.
    /// </summary>
    public class GetCopertoEndpoint : PluginEndpoint<CopertoSettings>
    {
        public GetCopertoEndpoint() : base(HttpMethod.Get, "api/v1/coperto")
        {
        }
    }
}
