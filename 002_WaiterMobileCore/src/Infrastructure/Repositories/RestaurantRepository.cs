/*
 * Reads the restaurant's order types and deletion reasons from the plugin server, one request per
 * call and nothing cached.
 */
using Waiter.Mobile.Core.Infrastructure.Network.Plugin;
using Waiter.Mobile.Core.Infrastructure.Network.Plugin.Endpoints;
using Waiter.Shared.Domain;
using Waiter.Shared.Domain.OrderAggregate;

namespace Waiter.Mobile.Core.Infrastructure.Repositories;

/// <summary>
/// The plugin context is captured by the primary constructor and shared by both methods.
/// </summary>
public class RestaurantRepository(IPluginHttpContext pluginHttpContext) : IRestaurantRepository
{
    public Task<IReadOnlyList<OrderType>> GetOrderTypes() => pluginHttpContext.RunEndpoint(new GetOrderTypesEndpoint());

    public Task<IReadOnlyList<DeletionReason>> GetDeletionReasons() => pluginHttpContext.RunEndpoint(new GetDeletionReasonsEndpoint());
}
