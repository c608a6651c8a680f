/*
 * Gives the orders page the login session and its open orders, which it fetches by running the
 * get-orders endpoint through the plugin's HTTP context.
 */
using Waiter.Mobile.Core.Application;
using Waiter.Mobile.Core.Infrastructure.Network.Plugin;
using Waiter.Mobile.Core.Infrastructure.Network.Plugin.Endpoints;
using Waiter.Shared.Domain.OrderAggregate;

namespace Waiter.Mobile.Core.UI.Pages.OrdersPage;

public class OrdersViewModelService(IPluginHttpContext pluginHttpContext, ILoginSession loginSession)
{
    public ILoginSession LoginSession { get; } = loginSession;

    /// <summary>
    /// The restaurant's open orders.
    /// </summary>
    public Task<IReadOnlyList<Order>> GetOrders() => pluginHttpContext.RunEndpoint(new GetOrdersEndpoint());
}
