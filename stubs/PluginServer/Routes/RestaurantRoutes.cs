// Stand-in for the restaurant POS plugin server (not available here): the restaurant's static data, served from the seed's nodes.
using System.Text.Json.Nodes;
using Waiter.Shared.Domain.Users;
using Waiter.Shared.Marking;
using Waiter.Shared.Network.DTO.MarkingVerification;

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
        // The state's check of a marking code goes by the first letter of its serial: F is forbidden for sale, U
        // finds the check unavailable, any other is allowed.
        api.MapGet("/v1/products/{productId:guid}/marking-codes/verification", (Guid productId, string code) =>
            !ChestnyZnakDataMatrixParser.TryParse(ref code, out _) ? Results.BadRequest()
            : code[18] == 'U' ? Results.StatusCode(StatusCodes.Status503ServiceUnavailable)
            : PluginJson.Ok(new MarkingVerificationResponseDto(code[18] != 'F')));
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
