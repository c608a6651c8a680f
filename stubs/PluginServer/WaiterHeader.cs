// Stand-in for the restaurant POS plugin server (not available here): the WaiterId header check of the plugin routes.
namespace PluginServer;

public static class WaiterHeader
{
    public const string Name = "WaiterId";

    private const string ItemKey = "PluginServer.Waiter";

    /// <summary>
    /// Endpoint filter: the header must hold the id of a known waiter, else 401.
    /// </summary>
    public static async ValueTask<object?> Require(EndpointFilterInvocationContext context, EndpointFilterDelegate next)
    {
        var http = context.HttpContext;
        var state = http.RequestServices.GetRequiredService<PluginState>();
        if (!Guid.TryParse(http.Request.Headers[Name].ToString(), out var id) || state.FindWaiter(id) is not { } waiter)
        {
            return Results.Unauthorized();
        }

        http.Items[ItemKey] = waiter;
        return await next(context);
    }

    /// <summary>
    /// The waiter that <see cref="Require"/> let through.
    /// </summary>
    public static SeedWaiter Current(HttpContext http) => (SeedWaiter)http.Items[ItemKey]!;
}
