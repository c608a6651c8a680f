// Stand-in for the restaurant POS plugin server (not available here): its classic SignalR hub "NotificationsHub", as
// much of the classic protocol (2.1) as its client uses over server-sent events: negotiate, connect, reconnect, start,
// abort. The server only sends; each connection is its waiter's (the WaiterId header).
using System.Collections.Concurrent;
using System.Text.Json;
using System.Threading.Channels;

namespace PluginServer;

public sealed class NotificationsHub(IHostApplicationLifetime lifetime)
{
    private readonly ConcurrentDictionary<string, (Guid WaiterId, Channel<string> Messages)> _connections = new();
    private long _messageId;

    public static void Map(IEndpointRouteBuilder app)
    {
        // The client is given http://host:port/signalr and adds "signalr/" itself.
        var hub = app.MapGroup("/signalr/signalr");
        hub.MapGet("/negotiate", (string clientProtocol) => Json(new
        {
            Url = "/signalr/signalr",
            ConnectionToken = Guid.NewGuid().ToString(),
            ConnectionId = Guid.NewGuid().ToString(),
            KeepAliveTimeout = (double?)null,
            DisconnectTimeout = 30.0,
            ConnectionTimeout = 110.0,
            TryWebSockets = false,
            ProtocolVersion = clientProtocol,
            TransportConnectTimeout = 5.0,
            LongPollDelay = 0.0,
        }));
        hub.MapGet("/connect", (HttpContext http, string connectionToken, NotificationsHub h) => h.Stream(http, connectionToken));
        hub.MapGet("/reconnect", (HttpContext http, string connectionToken, NotificationsHub h) => h.Stream(http, connectionToken));
        hub.MapGet("/start", () => Json(new { Response = "started" }));
        // The client waits for its stream to end.
        hub.MapPost("/abort", (string connectionToken, NotificationsHub h) =>
            h._connections.TryRemove(connectionToken, out var connection) && connection.Messages.Writer.TryComplete());
    }

    /// <summary>
    /// Calls the hub's client method on the connections of the waiter, or of every waiter when none is given.
    /// </summary>
    public void Send(Guid? waiterId, string method, params object[] args)
    {
        var message = Message(new { H = nameof(NotificationsHub), M = method, A = args });
        foreach (var connection in _connections.Values.Where(x => waiterId == null || x.WaiterId == waiterId))
        {
            connection.Messages.Writer.TryWrite(message);
        }
    }

    private async Task Stream(HttpContext http, string connectionToken)
    {
        var entry = (Guid.TryParse(http.Request.Headers[WaiterHeader.Name], out var id) ? id : Guid.Empty, Channel.CreateUnbounded<string>());
        _connections[connectionToken] = entry;
        using var end = CancellationTokenSource.CreateLinkedTokenSource(http.RequestAborted, lifetime.ApplicationStopping);
        try
        {
            http.Response.ContentType = "text/event-stream";
            await Write(http, "initialized");
            // S=1: the connection is initialized, the client may start.
            await Write(http, JsonSerializer.Serialize(new { C = NextId(), S = 1, M = Array.Empty<object>() }));
            await foreach (var message in entry.Item2.Reader.ReadAllAsync(end.Token))
            {
                await Write(http, message);
            }
        }
        catch (OperationCanceledException)
        {
        }
        finally
        {
            _connections.TryRemove(KeyValuePair.Create(connectionToken, entry));
        }
    }

    private string Message(object invocation) => JsonSerializer.Serialize(new { C = NextId(), M = new[] { invocation } });

    private string NextId() => $"d-{Interlocked.Increment(ref _messageId)}";

    private static async Task Write(HttpContext http, string data)
    {
        await http.Response.WriteAsync($"data: {data}\n\n");
        await http.Response.Body.FlushAsync();
    }

    // The client reads the protocol's names as they are written (PascalCase).
    private static IResult Json(object value) => Results.Content(JsonSerializer.Serialize(value), "application/json");
}
