// Stand-in for the restaurant POS plugin server (not available here): what the restaurant's other staff do at the
// terminal, each telling the waiters as the real system does: the hub's events, or a push message to the waiter's
// registered device (answered with the message sent, which the phone's host delivers with its "push" command).
using System.Text.Json;
using System.Text.Json.Nodes;
using Waiter.Shared.Domain.OrderAggregate;
using Waiter.Shared.Enums;
using Waiter.Shared.Network.DTO.MobileNotifications;
using static PluginServer.Routes.OrderLookup;

namespace PluginServer.Routes;

public static class StaffRoutes
{
    public static void Map(IEndpointRouteBuilder app)
    {
        var staff = app.MapGroup("/staff");

        // The kitchen readies a sent item.
        staff.MapPost("/orders/{orderId:guid}/items/{itemId:guid}/ready", (Guid orderId, Guid itemId, PluginState state, NotificationsHub hub) =>
            EditItem<OrderProduct>(state, orderId, itemId, (p, _, _) =>
            {
                if (p.Status == OrderItemStatusInternal.New)
                    return Results.Conflict();
                p.Status = OrderItemStatusInternal.Ready;
                var order = state.Orders.First(x => x.Id == orderId);
                var table = order.Tables?.FirstOrDefault();
                hub.Send(order.User.Id, NotificationConstants.DishesReady, TableNumber(order), table?.Id ?? Guid.Empty,
                    new[] { new DishesReadyNotificationDto.ReadyDish(p.Id, p.Product.Name) });
                return Results.NoContent();
            }));

        // What is left of a product: 0 stops it, a number puts it among those running out, none takes it off the list.
        staff.MapPost("/stock/{productId:guid}", (Guid productId, int? amount, PluginState state, NotificationsHub hub) =>
        {
            lock (state.Gate)
            {
                var list = state.RemainingAmounts.AsArray();
                var entry = list.FirstOrDefault(x => x!["id"]!.GetValue<Guid>() == productId);
                var name = Menu(state).AllProducts.FirstOrDefault(x => x.Id == productId)?.Name;
                if (name == null)
                    return Results.NotFound();
                var before = entry?["amount"]!.GetValue<int>();
                if (entry != null)
                    list.Remove(entry);
                if (amount != null)
                    list.Add(new JsonObject { ["id"] = productId, ["name"] = name, ["amount"] = amount });

                var dishes = new List<string> { name };
                if (amount == 0 && before != 0)
                    hub.Send(null, NotificationConstants.DishesOutOfStock, dishes);
                else if (before == 0 && amount != 0)
                    hub.Send(null, NotificationConstants.DishesBackInStock, dishes);
                else if (amount > 0 && before == null)
                    hub.Send(null, "DishesRunningOut", dishes);
                return Results.NoContent();
            }
        });

        // A table calls its waiter (type WaiterCall, WaiterCallCash or WaiterCallCard).
        staff.MapPost("/tables/{table:int}/call", (int table, string type, PluginState state) =>
        {
            lock (state.Gate)
            {
                return state.Orders.FirstOrDefault(x => x.Tables?.Any(t => t.Alias == table.ToString()) == true) is { } order
                    ? Push(state, order.User.Id, type, new WaiterCallNotificationDto(order.User.Id, DepartmentId(state), table))
                    : Results.NotFound();
            }
        });

        // A payment of the order at the terminal; paid in full, the order closes.
        staff.MapPost("/orders/{orderId:guid}/pay", (Guid orderId, decimal amount, PluginState state) => Edit(state, orderId, order =>
        {
            var paid = state.PaidAtTerminal[orderId] = state.PaidAtTerminal.GetValueOrDefault(orderId) + amount;
            var left = Math.Max(0, order.GetTotal(Menu(state)) - paid);
            if (left == 0)
                state.Orders.Remove(order);
            return Push(state, order.User.Id, NotificationConstants.OrderPaid,
                new OrderPaidNotificationDto(order.User.Id, DepartmentId(state), TableNumber(order), order.Number, left));
        }));
    }

    /// <summary>
    /// The push message sent to each device registered for the waiter; 404 when there is none.
    /// </summary>
    private static IResult Push(PluginState state, Guid waiterId, string type, object payload)
    {
        var sent = state.Devices.Where(x => x.Key == (DepartmentId(state), waiterId)).Select(x => new
        {
            To = x.Value.FcmToken,
            Data = new Dictionary<string, string>
            {
                ["notificationType"] = type,
                ["notificationPayload"] = JsonSerializer.Serialize(payload, PluginJson.Options),
            },
        }).ToList();
        return sent.Count == 0 ? Results.NotFound() : PluginJson.Ok(sent);
    }

    private static int TableNumber(Order order) => int.TryParse(order.Tables?.FirstOrDefault()?.Alias, out var number) ? number : 0;

    private static Guid DepartmentId(PluginState state) => state.Configuration["departmentId"]!.GetValue<Guid>();
}
