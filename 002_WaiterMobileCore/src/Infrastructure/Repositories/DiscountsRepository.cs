/*
 * Fetches the restaurant's discounts by running one plugin endpoint per call; nothing is cached,
 * filtered or reordered here.
 */
using Waiter.Mobile.Core.Infrastructure.Network.Plugin;
using Waiter.Mobile.Core.Infrastructure.Network.Plugin.Endpoints;
using Waiter.Shared.Domain;

namespace Waiter.Mobile.Core.Infrastructure.Repositories;

public class DiscountsRepository(IPluginHttpContext pluginHttpContext) : IDiscountsRepository
{
    public Task<IReadOnlyList<Discount>> Get() => pluginHttpContext.RunEndpoint(new GetDiscountsEndpoint());
}
