// Stand-in for the restaurant POS plugin server (not available here): the routes that change the guests and items of an order.
using Waiter.Shared.Domain.Food;
using Waiter.Shared.Domain.OrderAggregate;
using Waiter.Shared.Enums;
using Waiter.Shared.Network.DTO;
using static PluginServer.Routes.OrderLookup;

namespace PluginServer.Routes;

public static class OrderItemRoutes
{
    public static void Map(IEndpointRouteBuilder api)
    {
        var order = api.MapGroup("/v2/orders/{orderId:guid}");
        MapGuests(order);
        MapItems(order);

        order.MapDelete("/combos/{comboId:guid}", (Guid orderId, Guid comboId, PluginState state) =>
            EditItem<OrderCombo>(state, orderId, comboId, (_, guest, index) => Done(() => guest.Items.RemoveAt(index))));
        order.MapPut("/combos/{comboId:guid}/amount", (Guid orderId, Guid comboId, int value, PluginState state) =>
            EditItem<OrderCombo>(state, orderId, comboId, (combo, _, _) => Done(() => combo.Amount = value)));

        // The kitchen starts the course's printed items that waited for it.
        order.MapPut("/courses/{course:int}/cook", (Guid orderId, int course, PluginState state) => Edit(state, orderId, o => Done(() =>
        {
            foreach (var item in o.Guests.SelectMany(x => x.Items).OfType<OrderProduct>()
                         .Where(x => x.Course == (CourseNumber)course && x.Status == OrderItemStatusInternal.WaitingCooking))
                item.Status = OrderItemStatusInternal.Kitchen;
        })));

        // The unprinted items among the given ones go to the kitchen; those of later courses wait for their course.
        order.MapPost("/print", (Guid orderId, List<Guid> itemIds, PluginState state) => Edit(state, orderId, o => Done(() =>
        {
            foreach (var guest in o.Guests)
            {
                for (var i = 0; i < guest.Items.Count; i++)
                {
                    guest.Items[i] = guest.Items[i] switch
                    {
                        OrderProduct p when itemIds.Contains(p.Id) && p.Status == OrderItemStatusInternal.New => p with
                        {
                            PrintTime = DateTime.Now,
                            Status = p.Course > CourseNumber.First ? OrderItemStatusInternal.WaitingCooking : OrderItemStatusInternal.Kitchen,
                        },
                        OrderCoperto c when itemIds.Contains(c.Id) && c.Status == OrderItemStatusInternal.New =>
                            c with { PrintTime = DateTime.Now, Status = OrderItemStatusInternal.Kitchen },
                        var item => item,
                    };
                }
            }
        })));
    }

    private static void MapGuests(RouteGroupBuilder order)
    {
        order.MapPost("/guests", (Guid orderId, Guest guest, PluginState state) => Edit(state, orderId, o =>
            o.Guests.Contains(guest) ? Results.Conflict() : Done(() => o.Guests.Add(guest))));
        order.MapDelete("/guests/{guestId:guid}", (Guid orderId, Guid guestId, PluginState state) =>
            EditGuest(state, orderId, guestId, (o, guest) => Done(() => o.Guests.Remove(guest))));
        order.MapPut("/guests/{guestId:guid}/name", (Guid orderId, Guid guestId, string value, PluginState state) =>
            EditGuest(state, orderId, guestId, (_, guest) => Done(() => guest.Name = value)));
        order.MapPost("/guests/{guestId:guid}/items", (Guid orderId, Guid guestId, OrderProduct item, PluginState state) =>
            AddItem(state, orderId, guestId, item));
        order.MapPost("/guests/{guestId:guid}/combos", (Guid orderId, Guid guestId, OrderCombo item, PluginState state) =>
            AddItem(state, orderId, guestId, item));
        order.MapPost("/guests/{guestId:guid}/coperto", (Guid orderId, Guid guestId, OrderCoperto item, PluginState state) =>
            AddItem(state, orderId, guestId, item));

        // The given items move, in their order, to the end of the guest's items.
        order.MapPut("/guests/{guestId:guid}/items", (Guid orderId, Guid guestId, List<Guid> itemIds, PluginState state) =>
            EditGuest(state, orderId, guestId, (o, target) =>
                TakeItems(o, itemIds) is { } moved ? Done(() => target.Items.AddRange(moved)) : Results.NotFound()));

        // The guest's items are billed; once every guest's are, so is the order.
        order.MapPost("/guests/{guestId:guid}/bill", (Guid orderId, Guid guestId, PluginState state) =>
            EditGuest(state, orderId, guestId, (o, guest) => Done(() =>
            {
                foreach (var p in guest.Items.OfType<OrderProduct>().Where(x => !x.Deleted))
                    p.Status = OrderItemStatusInternal.GuestBillPrinted;
                if (o.Guests.SelectMany(x => x.Items).OfType<OrderProduct>().All(x => x.Deleted || x.Status == OrderItemStatusInternal.GuestBillPrinted))
                    o.Status = OrderStatusInternal.GuestBillPrinted;
            })));
    }

    private static void MapItems(RouteGroupBuilder order)
    {
        MapProduct(order, "/amount", (decimal value) => p => p.Amount = value);
        MapProduct(order, "/comment", (string value) => p => p.Comment = value);
        MapProduct(order, "/course", (int value) => p => p.Course = (CourseNumber)value);
        MapProduct(order, "/open-price", (decimal value) => p => p.OpenPrice = value);
        MapProduct(order, "/serve", () => p => (p.Status, p.ServeTime) = (OrderItemStatusInternal.Served, DateTime.Now));
        MapProduct(order, "/unserve", () => p => (p.Status, p.ServeTime) = (OrderItemStatusInternal.Ready, null));
        order.MapDelete("/items/{itemId:guid}/comment", (Guid orderId, Guid itemId, PluginState state) =>
            EditItem<OrderProduct>(state, orderId, itemId, (p, _, _) => Done(() => p.Comment = null!)));
        order.MapPut("/items/{itemId:guid}/modifiers", (Guid orderId, Guid itemId, List<OrderModifier> modifiers, PluginState state) =>
            EditItem<OrderProduct>(state, orderId, itemId, (p, _, _) => Done(() => p.Modifiers = modifiers)));
        order.MapPut("/items/{itemId:guid}/marking-code", (Guid orderId, Guid itemId, MarkingCodeInfo info, PluginState state) =>
            EditItem<OrderProduct>(state, orderId, itemId, (p, _, _) => Done(() => p.MarkingCode = info.Code)));

        order.MapPut("/items/{itemId:guid}/size", (Guid orderId, Guid itemId, Guid value, PluginState state) =>
            EditItem<OrderProduct>(state, orderId, itemId, (p, _, _) =>
                Menu(state).GetSizes(p.Product).FirstOrDefault(x => x.Id == value) is { } size
                    ? Done(() => p.Size = size)
                    : Results.NotFound()));

        // Only a printed item can be cooked, and only one not sent yet deleted.
        order.MapPut("/items/{itemId:guid}/cook", (Guid orderId, Guid itemId, PluginState state) =>
            EditItem<OrderProduct>(state, orderId, itemId, (p, _, _) => p.Status == OrderItemStatusInternal.New
                ? Results.Conflict()
                : Done(() => (p.Status, p.CookingStartTime) = (OrderItemStatusInternal.Cooking, DateTime.Now))));
        order.MapDelete("/items/{itemId:guid}", (Guid orderId, Guid itemId, PluginState state) =>
            EditItem<OrderItem>(state, orderId, itemId, (item, guest, index) => item is OrderProduct { Status: not OrderItemStatusInternal.New }
                ? Results.Conflict()
                : Done(() => guest.Items.RemoveAt(index))));

        // The item's amount shared out between guests: the first share keeps the item, each other one is a copy.
        order.MapPatch("/items/{itemId:guid}/split/guests", (Guid orderId, Guid itemId, List<GuestSplit> splits, PluginState state) =>
            Edit(state, orderId, o => EditItem<OrderProduct>(state, orderId, itemId, (p, guest, index) =>
            {
                var guests = splits.Select(s => o.Guests.FirstOrDefault(x => x.Id == s.GuestId)).ToList();
                if (splits.Count == 0 || guests.Contains(null) || splits.Sum(x => x.Amount) != p.Amount)
                    return Results.BadRequest();
                guest.Items.RemoveAt(index);
                for (var i = 0; i < splits.Count; i++)
                    guests[i]!.Items.Add(p with { Id = i == 0 ? p.Id : Guid.NewGuid(), Amount = splits[i].Amount, Modifiers = [.. p.Modifiers] });
                return Results.NoContent();
            })));

        // Printed items written off with a reason, at someone's expense: part of an item lowers its amount, all of it
        // deletes the item.
        order.MapPost("/items/write-off", (Guid orderId, RemovePrintedItemsDto removal, PluginState state) => Edit(state, orderId, o =>
        {
            var items = o.Guests.SelectMany(x => x.Items).Where(x => removal.Amounts.ContainsKey(x.Id)).ToList();
            if (items.Count != removal.Amounts.Count || state.DeletionReasons.AsArray().All(x => x!["id"]!.GetValue<Guid>() != removal.ReasonId)
                || (removal.WriteoffType == WriteoffType.OnAnotherEmployee && state.FindWaiter(removal.EmployeeId ?? Guid.Empty) is null))
                return Results.BadRequest();
            foreach (var item in items)
            {
                if (item is OrderProduct p && removal.Amounts[p.Id] < p.Amount)
                    p.Amount -= removal.Amounts[p.Id];
                else if (item is OrderProduct product)
                    product.Deleted = true;
                else if (item is OrderCoperto coperto)
                    coperto.Deleted = true;
            }

            state.WriteOffs.Add((orderId, removal));
            return Results.NoContent();
        }));

        // Two items mixed into one dish.
        order.MapPost("/items/{itemId:guid}/mix", (Guid orderId, Guid itemId, Guid with, PluginState state) =>
            EditItem<OrderProduct>(state, orderId, with, (next, _, _) =>
                EditItem<OrderProduct>(state, orderId, itemId, (p, _, _) => Done(() => p.IsMix = next.IsMix = true))));
    }

    /// <summary>
    /// PUT /items/{itemId}{path} on a product of the order, with the route's query value if it takes one.
    /// </summary>
    private static void MapProduct<T>(RouteGroupBuilder order, string path, Func<T, Action<OrderProduct>> change) =>
        order.MapPut("/items/{itemId:guid}" + path, (Guid orderId, Guid itemId, T value, PluginState state) =>
            EditItem<OrderProduct>(state, orderId, itemId, (p, _, _) => Done(() => change(value)(p))));

    private static void MapProduct(RouteGroupBuilder order, string path, Func<Action<OrderProduct>> change) =>
        order.MapPut("/items/{itemId:guid}" + path, (Guid orderId, Guid itemId, PluginState state) =>
            EditItem<OrderProduct>(state, orderId, itemId, (p, _, _) => Done(() => change()(p))));

    private static IResult AddItem(PluginState state, Guid orderId, Guid guestId, OrderItem item) =>
        EditGuest(state, orderId, guestId, (o, guest) =>
            o.Guests.Any(x => x.Items.Any(i => i.Id == item.Id)) ? Results.Conflict() : Done(() => guest.Items.Add(item)));

    private static IResult Done(Action change)
    {
        change();
        return Results.NoContent();
    }
}
