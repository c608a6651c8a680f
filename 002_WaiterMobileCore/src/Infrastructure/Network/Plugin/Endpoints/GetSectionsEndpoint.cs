using System.Collections.Generic;
using System.Net.Http;
using Waiter.Shared.Domain;

namespace Waiter.Mobile.Core.Infrastructure.Network.Plugin.Endpoints
{
    /// <summary>
    /// Gets the restaurant's halls with their tables.
    /// </summary>
    public class GetSectionsEndpoint : PluginEndpoint<IReadOnlyList<Section>>
    {
        public GetSectionsEndpoint() : base(HttpMethod.Get, "api/v1/sections")
        {
        }
    }
}
