// Stand-in for the restaurant POS plugin server (not available here): the command-line start, e.g. `-- --urls http://127.0.0.1:5080`.
using PluginServer;

var app = PluginServerApp.Create(args);
app.Lifetime.ApplicationStarted.Register(() =>
    Console.WriteLine($"Plugin server listening on {string.Join(", ", PluginServerApp.GetAddresses(app))}"));
app.Run();
