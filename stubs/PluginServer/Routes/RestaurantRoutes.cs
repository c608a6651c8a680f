// Stand-in for the restaurant POS plugin server (not available here): the restaurant's static data, served from the seed's nodes.
using System.Text.Json.Nodes;
using Waiter.Shared.Domain.Users;

namespace PluginServer.Routes;

public static class RestaurantRoutes
{
    public static void Map(IEndpointRouteBuilder api)
    {
        MapNode(api, "/v1/configuration", state => state.Configuration);
        MapNode(api, "/v1/sections", state => state.Sections);
        MapNode(api, "/v1/coperto", state => state.Coperto);
        MapNode(api, "/v1/menu", state => state.Menu);
        MapNode(api, "/v1/menu/remaining", state => state.RemainingAmounts);
        MapNode(api, "/v1/discounts", state => state.Discounts);
        MapNode(api, "/v1/order-types", state => state.OrderTypes);
        MapNode(api, "/v1/deletion-reasons", state => state.DeletionReasons);
        MapNode(api, "/v1/bookings", state => state.Bookings);
        // Every waiter of the seed counts as on shift.
        api.MapGet("/v1/waiters", (PluginState state) => PluginJson.Ok(state.Waiters.Select(x => new User(x.Id, x.Name)).ToList()));
    }

    private static void MapNode(IEndpointRouteBuilder api, string route, Func<PluginState, JsonNode> node) =>
        api.MapGet(route, (PluginState state) =>
        {
            lock (state.Gate)
            {
                return PluginJson.Ok(node(state));
            }
        });
}
