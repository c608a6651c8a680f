// Stand-in for the restaurant POS plugin server (not available here): the cloud device registry's routes (push tokens).
namespace PluginServer.Routes;

public static class DeviceRoutes
{
    private const string Route = "/api/v1/users/{restaurantId:guid}_{userId:guid}/device";

    public static void Map(IEndpointRouteBuilder app)
    {
        app.MapPut(Route, (Guid restaurantId, Guid userId, DeviceRequest request, PluginState state) =>
        {
            if (string.IsNullOrWhiteSpace(request.FcmToken))
            {
                return Results.BadRequest();
            }

            state.Devices[(restaurantId, userId)] = new DeviceRegistration(request.FcmToken, request.Platform);
            return Results.NoContent();
        });

        app.MapDelete(Route, (Guid restaurantId, Guid userId, PluginState state) =>
            state.Devices.TryRemove((restaurantId, userId), out _) ? Results.NoContent() : Results.NotFound());
    }

    public sealed record DeviceRequest(string? FcmToken, int Platform);
}
