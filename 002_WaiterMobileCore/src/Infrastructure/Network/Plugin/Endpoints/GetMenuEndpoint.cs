using System.Net.Http;
using Waiter.Shared.Domain.MenuAggregate;

namespace Waiter.Mobile.Core.Infrastructure.Network.Plugin.Endpoints
{
    /// <summary>
    /// Gets the restaurant's menu: the group tree, quick menu pages, sizes and modifiers.
    /// </summary>
    public class GetMenuEndpoint : PluginEndpoint<Menu>
    {
        public GetMenuEndpoint() : base(HttpMethod.Get, "api/v1/menu")
        {
        }
    }
}
