// Stand-in for the restaurant POS plugin server (not available here): the routes open without a waiter (terminal, login).
namespace PluginServer.Routes;

public static class LoginRoutes
{
    public static void Map(IEndpointRouteBuilder app)
    {
        app.MapGet("/api/v1/terminal", (PluginState state) =>
        {
            lock (state.Gate)
            {
                return PluginJson.Ok(state.Terminal);
            }
        });

        app.MapPost("/api/v1/login", (LoginRequest request, PluginState state) =>
            state.FindWaiterByPin(request.Pin ?? "") is { } waiter
                ? PluginJson.Ok(new { waiter.Id, waiter.Name, waiter.Permissions })
                : Results.Unauthorized());
    }

    public sealed record LoginRequest(string? Pin);
}
