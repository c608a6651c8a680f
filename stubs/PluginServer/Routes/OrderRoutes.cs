// Stand-in for the restaurant POS plugin server (not available here): the order routes, over the typed orders of the state.
using Waiter.Shared.Domain.OrderAggregate;
using Waiter.Shared.Domain.Users;

namespace PluginServer.Routes;

public static class OrderRoutes
{
    public static void Map(IEndpointRouteBuilder api)
    {
        // The calling waiter's open orders.
        api.MapGet("/v2/orders", (HttpContext http, PluginState state) =>
        {
            var waiter = WaiterHeader.Current(http);
            lock (state.Gate)
            {
                return PluginJson.Ok(state.Orders.Where(x => x.User?.Id == waiter.Id).ToList());
            }
        });

        // An additional order on the tables of the open order that stands on the given table.
        api.MapPost("/v2/orders", (Guid parentOrderTableId, HttpContext http, PluginState state) =>
        {
            var waiter = WaiterHeader.Current(http);
            lock (state.Gate)
            {
                var parent = state.Orders.FirstOrDefault(x => x.Tables?.Any(t => t.Id == parentOrderTableId) == true);
                if (parent is null)
                {
                    return Results.NotFound();
                }

                var order = new Order
                {
                    Id = Guid.NewGuid(),
                    Number = state.NextOrderNumber(),
                    OpenTime = DateTime.Now,
                    User = new User(waiter.Id, waiter.Name),
                    Tables = parent.Tables!.ToList(),
                    Guests = [new Guest(Guid.NewGuid(), "1", [])],
                };
                state.Orders.Add(order);
                return PluginJson.Ok(order);
            }
        });
    }
}
