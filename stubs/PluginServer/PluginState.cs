// Stand-in for the restaurant POS plugin server (not available here): the in-memory restaurant, loaded from the seed file.
using System.Collections.Concurrent;
using System.Text.Json;
using System.Text.Json.Nodes;
using Waiter.Shared.Domain.OrderAggregate;
using Waiter.Shared.Network.DTO;

namespace PluginServer;

/// <summary>
/// Everything the server knows. Static data stays the seed's JSON nodes and is served as it is; orders are typed
/// because routes change them. Hold <see cref="Gate"/> while reading or changing orders or nodes.
/// </summary>
public sealed class PluginState
{
    private int _lastOrderNumber;

    private PluginState(JsonObject seed)
    {
        Terminal = Node(seed, "terminal");
        RestaurantId = Node(seed, "restaurantId").GetValue<Guid>();
        Waiters = Node(seed, "waiters").Deserialize<List<SeedWaiter>>(PluginJson.Options)!;
        Configuration = Node(seed, "configuration");
        Sections = Node(seed, "sections");
        Coperto = Node(seed, "coperto");
        Menu = Node(seed, "menu");
        RemainingAmounts = Node(seed, "remainingAmounts");
        Discounts = Node(seed, "discounts");
        PaymentTypes = Node(seed, "paymentTypes");
        OrderTypes = Node(seed, "orderTypes");
        DeletionReasons = Node(seed, "deletionReasons");
        Bookings = Node(seed, "bookings");
        Orders = Node(seed, "orders").Deserialize<List<Order>>(PluginJson.Options)!;
        _lastOrderNumber = Orders.Select(x => x.Number).DefaultIfEmpty(0).Max();
    }

    public object Gate { get; } = new();

    public JsonNode Terminal { get; }

    public Guid RestaurantId { get; }

    public IReadOnlyList<SeedWaiter> Waiters { get; }

    public JsonNode Configuration { get; }

    public JsonNode Sections { get; }

    public JsonNode Coperto { get; }

    public JsonNode Menu { get; }

    /// <summary>
    /// The products running out, with what is left of each (0 = stopped).
    /// </summary>
    public JsonNode RemainingAmounts { get; }

    /// <summary>
    /// Each with the percent it takes off the subtotal; a flexible-sum discount has none.
    /// </summary>
    public JsonNode Discounts { get; }

    public JsonNode PaymentTypes { get; }

    public JsonNode OrderTypes { get; }

    public JsonNode DeletionReasons { get; }

    public JsonNode Bookings { get; }

    /// <summary>
    /// The open orders of every waiter.
    /// </summary>
    public List<Order> Orders { get; }

    /// <summary>
    /// The printed items written off, each with its order.
    /// </summary>
    public List<(Guid OrderId, RemovePrintedItemsDto Removal)> WriteOffs { get; } = [];

    /// <summary>
    /// The orders paid, each with its payment; a paid order leaves the open orders.
    /// </summary>
    public List<(Guid OrderId, OrderPaymentDto Payment)> Payments { get; } = [];

    /// <summary>
    /// What has been paid of each order at the terminal.
    /// </summary>
    public Dictionary<Guid, decimal> PaidAtTerminal { get; } = [];

    /// <summary>
    /// The device registry: the push token registered for a user of a restaurant.
    /// </summary>
    public ConcurrentDictionary<(Guid RestaurantId, Guid UserId), DeviceRegistration> Devices { get; } = new();

    public static PluginState Load(string seedPath)
    {
        var seed = JsonNode.Parse(File.ReadAllText(seedPath))?.AsObject()
            ?? throw new InvalidDataException($"{seedPath} holds no JSON object");
        return new PluginState(seed);
    }

    public SeedWaiter? FindWaiter(Guid id) => Waiters.FirstOrDefault(x => x.Id == id);

    public SeedWaiter? FindWaiterByPin(string pin) => Waiters.FirstOrDefault(x => x.Pin == pin);

    /// <summary>
    /// New orders go on from the highest number so far.
    /// </summary>
    public int NextOrderNumber() => Interlocked.Increment(ref _lastOrderNumber);

    private static JsonNode Node(JsonObject seed, string name) =>
        seed[name] ?? throw new InvalidDataException($"The seed has no \"{name}\"");
}
