// Stand-in for the restaurant POS plugin server (not available here): the order routes, over the typed orders of the state.
using System.Text.Json;
using Waiter.Shared.Domain;
using Waiter.Shared.Domain.OrderAggregate;
using Waiter.Shared.Domain.Users;
using Waiter.Shared.Enums;
using Waiter.Shared.Network.DTO;
using Waiter.Shared.Network.DTO.OrderCreation;
using static PluginServer.Routes.OrderLookup;

namespace PluginServer.Routes;

public static class OrderRoutes
{
    public static void Map(IEndpointRouteBuilder api)
    {
        // The restaurant's open orders, each with its waiter.
        api.MapGet("/v2/orders", (PluginState state) =>
        {
            lock (state.Gate)
            {
                return PluginJson.Ok(state.Orders.ToList());
            }
        });

        // An additional order on the tables of the open order that stands on the given table.
        api.MapPost("/v2/orders", (Guid parentOrderTableId, HttpContext http, PluginState state) =>
        {
            lock (state.Gate)
            {
                var parent = state.Orders.FirstOrDefault(x => x.Tables?.Any(t => t.Id == parentOrderTableId) == true);
                return parent is null
                    ? Results.NotFound()
                    : PluginJson.Ok(Open(state, http, parent.Tables!.ToList(), [new Guest(Guid.NewGuid(), "1", [])]));
            }
        });

        // A table order: the tables, guests (with the menu products they ordered, coperto among them) and type of the request.
        api.MapPost("/v1/orders", (OrderDto dto, HttpContext http, PluginState state) =>
        {
            lock (state.Gate)
            {
                var tables = Sections(state).SelectMany(x => x.Tables).Where(x => dto.Tables.Contains(x.Id)).ToList();
                var products = Menu(state).AllProducts;
                var coperto = state.Coperto["products"].Deserialize<List<Guid>>()!;
                var guests = dto.Guests.Select(g => new Guest(Guid.NewGuid(), g.Name, g.Products
                    .Select(id => products.First(x => x.Id == id))
                    .Select(x => coperto.Contains(x.Id) ? (OrderItem)new OrderCoperto(Guid.NewGuid(), x) : new OrderProduct(Guid.NewGuid(), x))
                    .ToList()));
                if (tables.Count != dto.Tables.Count || dto.Guests.SelectMany(x => x.Products).Any(id => products.All(x => x.Id != id)))
                {
                    return Results.BadRequest();
                }

                // An order on no tables is a fast-food one.
                var order = Open(state, http, tables, guests.ToList(), tables.Count == 0 ? new FastFoodOrder() : null);
                order.EstimatedGuestsCount = dto.EstimatedGuestsCount;
                order.OrderType = OrderTypes(state).FirstOrDefault(x => x.Id == dto.OrderTypeId)!;
                return PluginJson.Ok(order);
            }
        });

        // A booking becomes an order of the given type on its table, with one guest.
        api.MapPost("/v2/bookings/{bookingId:guid}/activate", (Guid bookingId, ActivateReserveRequestDto dto, HttpContext http, PluginState state) =>
        {
            lock (state.Gate)
            {
                var bookings = state.Bookings.AsArray();
                if (bookings.FirstOrDefault(x => x!["id"]!.GetValue<Guid>() == bookingId) is not { } booking)
                {
                    return Results.NotFound();
                }

                bookings.Remove(booking);
                var tableId = booking["tableId"]!.GetValue<Guid>();
                var order = Open(state, http, Sections(state).SelectMany(x => x.Tables).Where(x => x.Id == tableId).ToList(), [new Guest(Guid.NewGuid(), "1", [])]);
                order.OrderType = dto.OrderType;
                return PluginJson.Ok(order);
            }
        });

        // The open order of a client's card.
        api.MapGet("/v2/orders/by-card", (string card, PluginState state) =>
        {
            lock (state.Gate)
            {
                return state.Orders.FirstOrDefault(x => x.ExternalIdentifier == card) is { } order
                    ? PluginJson.Ok(order)
                    : Results.NotFound();
            }
        });

        var one = api.MapGroup("/v2/orders/{orderId:guid}");
        one.MapGet("", (Guid orderId, PluginState state) => Edit(state, orderId, PluginJson.Ok));
        one.MapDelete("", (Guid orderId, PluginState state) => Edit(state, orderId, order =>
        {
            state.Orders.Remove(order);
            return Results.NoContent();
        }));

        one.MapPut("/order-type", (Guid orderId, Guid value, PluginState state) => Edit(state, orderId, order =>
        {
            if (OrderTypes(state).FirstOrDefault(x => x.Id == value) is not { } type)
            {
                return Results.NotFound();
            }

            order.OrderType = type;
            return Results.NoContent();
        }));

        one.MapPut("/waiter", (Guid orderId, Guid value, PluginState state) => Edit(state, orderId, order =>
        {
            if (state.FindWaiter(value) is not { } waiter)
            {
                return Results.NotFound();
            }

            order.User = new User(waiter.Id, waiter.Name);
            return Results.NoContent();
        }));

        one.MapPut("/name", (Guid orderId, string value, PluginState state) => Edit(state, orderId, order =>
        {
            if (order is not FastFoodOrder)
            {
                return Results.Conflict();
            }

            // A plain fast-food order becomes a tab of that name.
            var tab = JsonSerializer.SerializeToNode(order, PluginJson.Options)!.AsObject();
            tab["$type"] = "tab";
            tab["name"] = value;
            state.Orders[state.Orders.FindIndex(x => x.Id == orderId)] = tab.Deserialize<Order>(PluginJson.Options)!;
            return Results.NoContent();
        }));

        one.MapGet("/combo-categories", (Guid orderId, PluginState state) =>
            Edit(state, orderId, _ => PluginJson.Ok(state.Menu["comboCategories"])));

        one.MapGet("/split-requirement", (Guid orderId, PluginState state) =>
            Edit(state, orderId, _ => PluginJson.Ok((OrderSplitRequirement)state.Configuration["orderSplitRequirement"]!.GetValue<int>())));

        // The given items leave for a new order of one guest on the same tables.
        one.MapPost("/items/move", (Guid orderId, List<Guid> itemIds, HttpContext http, PluginState state) => Edit(state, orderId, order =>
            TakeItems(order, itemIds) is { } moved
                ? PluginJson.Ok(Open(state, http, order.Tables!.ToList(), [new Guest(Guid.NewGuid(), "1", moved)]))
                : Results.NotFound()));

        // Every guest but the first leaves for an order of their own on the same tables.
        one.MapPost("/split", (Guid orderId, HttpContext http, PluginState state) => Edit(state, orderId, order =>
        {
            foreach (var guest in order.Guests.Skip(1).ToList())
            {
                order.Guests.Remove(guest);
                Open(state, http, order.Tables!.ToList(), [guest]);
            }

            return PluginJson.Ok(new { });
        }));
    }

    private static Order Open(PluginState state, HttpContext http, List<Table> tables, List<Guest> guests, Order? kind = null)
    {
        var waiter = WaiterHeader.Current(http);
        var order = (kind ?? new Order()) with
        {
            Id = Guid.NewGuid(),
            Number = state.NextOrderNumber(),
            OpenTime = DateTime.Now,
            User = new User(waiter.Id, waiter.Name),
            Tables = tables,
            Guests = guests,
        };
        state.Orders.Add(order);
        return order;
    }

    private static List<OrderType> OrderTypes(PluginState state) => state.OrderTypes.Deserialize<List<OrderType>>(PluginJson.Options)!;
}
