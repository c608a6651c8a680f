// Stand-in for the restaurant POS plugin server (not available here): builds the web app (state, logging, routes) for both starts.
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.Hosting.Server.Features;
using PluginServer.Routes;

namespace PluginServer;

public static class PluginServerApp
{
    /// <summary>
    /// The seed that is copied next to the assembly, so it is found whatever the working folder.
    /// </summary>
    public static string DefaultSeedPath => Path.Combine(AppContext.BaseDirectory, "seed.json");

    public static WebApplication Create(string[] args, string? seedPath = null)
    {
        var builder = WebApplication.CreateBuilder(new WebApplicationOptions
        {
            Args = args,
            ApplicationName = typeof(PluginServerApp).Assembly.GetName().Name,
        });
        builder.Logging.SetMinimumLevel(LogLevel.Warning);
        builder.Services.ConfigureHttpJsonOptions(options => PluginJson.Apply(options.SerializerOptions));
        builder.Services.AddSingleton(PluginState.Load(seedPath ?? DefaultSeedPath));
        builder.Services.AddSingleton<NotificationsHub>();

        var app = builder.Build();
        LoginRoutes.Map(app);
        var waiterRoutes = app.MapGroup("/api").AddEndpointFilter(WaiterHeader.Require);
        RestaurantRoutes.Map(waiterRoutes);
        OrderRoutes.Map(waiterRoutes);
        OrderItemRoutes.Map(waiterRoutes);
        PaymentRoutes.Map(waiterRoutes);
        DeviceRoutes.Map(app);
        NotificationsHub.Map(app);
        StaffRoutes.Map(app);
        return app;
    }

    /// <summary>
    /// The addresses the server really listens on (port 0 is replaced by the bound port), known once it started.
    /// </summary>
    public static IReadOnlyList<string> GetAddresses(WebApplication app) =>
        app.Services.GetRequiredService<IServer>().Features.Get<IServerAddressesFeature>()!.Addresses.ToList();
}
