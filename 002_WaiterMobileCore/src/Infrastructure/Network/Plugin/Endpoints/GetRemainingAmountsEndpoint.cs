using System.Collections.Generic;
using System.Net.Http;
using Waiter.Shared.Domain.Food.OutOfStock;

namespace Waiter.Mobile.Core.Infrastructure.Network.Plugin.Endpoints
{
    /// <summary>
    /// Gets the products that are running out, with what is left of each.
    /// </summary>
    public class GetRemainingAmountsEndpoint : PluginEndpoint<IReadOnlyList<OutOfStockPosition>>
    {
        public GetRemainingAmountsEndpoint() : base(HttpMethod.Get, "api/v1/menu/remaining")
        {
        }
    }
}
