/*
 * Requests the plugin's discounts with a GET that carries no body, typed as a read-only list of
 * Discount.
 */
using System.Collections.Generic;
using System.Net.Http;
using Waiter.Shared.Domain;

namespace Waiter.Mobile.Core.Infrastructure.Network.Plugin.Endpoints
{
    public class GetDiscountsEndpoint : PluginEndpoint<IReadOnlyList<Discount>>
    {
        public GetDiscountsEndpoint() : base(HttpMethod.Get, "api/v1/discounts")
        {
        }
    }
}
