// Stand-in for the restaurant POS plugin server (not available here): the in-process start for tests.
namespace PluginServer;

/// <summary>
/// A running plugin server. <c>await using var server = await PluginServerHost.StartAsync();</c>
/// then point the app at <see cref="Address"/> and look at <see cref="State"/>.
/// </summary>
public sealed class PluginServerHost : IAsyncDisposable
{
    private readonly WebApplication _app;

    private PluginServerHost(WebApplication app, Uri address)
    {
        _app = app;
        Address = address;
        State = app.Services.GetRequiredService<PluginState>();
    }

    /// <summary>
    /// The bound address, e.g. http://127.0.0.1:41234/.
    /// </summary>
    public Uri Address { get; }

    public PluginState State { get; }

    /// <param name="url">Where to listen; port 0 takes a free port.</param>
    /// <param name="seedPath">A seed file; by default seed.json next to the assembly.</param>
    public static async Task<PluginServerHost> StartAsync(string url = "http://127.0.0.1:0", string? seedPath = null)
    {
        var app = PluginServerApp.Create(["--urls", url], seedPath);
        try
        {
            await app.StartAsync();
        }
        catch
        {
            await app.DisposeAsync();
            throw;
        }

        return new PluginServerHost(app, new Uri(PluginServerApp.GetAddresses(app)[0]));
    }

    public Task StopAsync() => _app.StopAsync();

    public async ValueTask DisposeAsync()
    {
        await _app.StopAsync();
        await _app.DisposeAsync();
    }
}
