// Stand-in for the restaurant POS plugin server (not available here): finding an order and its items for the order routes.
using System.Text.Json;
using Waiter.Shared.Domain;
using Waiter.Shared.Domain.MenuAggregate;
using Waiter.Shared.Domain.OrderAggregate;

namespace PluginServer.Routes;

public static class OrderLookup
{
    /// <summary>
    /// Runs the change on the order under the state's lock; 404 when there is no such order.
    /// </summary>
    public static IResult Edit(PluginState state, Guid orderId, Func<Order, IResult> change)
    {
        lock (state.Gate)
        {
            return state.Orders.FirstOrDefault(x => x.Id == orderId) is { } order ? change(order) : Results.NotFound();
        }
    }

    /// <summary>
    /// Runs the change on an item of the order (its guest and place in the guest's items); 404 when the order or
    /// the item of type T is not there.
    /// </summary>
    public static IResult EditItem<T>(PluginState state, Guid orderId, Guid itemId, Func<T, Guest, int, IResult> change)
        where T : OrderItem =>
        Edit(state, orderId, order =>
        {
            foreach (var guest in order.Guests)
            {
                var index = guest.Items.FindIndex(x => x.Id == itemId);
                if (index >= 0 && guest.Items[index] is T item)
                {
                    return change(item, guest, index);
                }
            }

            return Results.NotFound();
        });

    /// <summary>
    /// Runs the change on a guest of the order; 404 when the order or the guest is not there.
    /// </summary>
    public static IResult EditGuest(PluginState state, Guid orderId, Guid guestId, Func<Order, Guest, IResult> change) =>
        Edit(state, orderId, order =>
            order.Guests.FirstOrDefault(x => x.Id == guestId) is { } guest ? change(order, guest) : Results.NotFound());

    /// <summary>
    /// Takes the given items out of the order's guests; null (and nothing taken) when one of them is not there.
    /// </summary>
    public static List<OrderItem>? TakeItems(Order order, List<Guid> itemIds)
    {
        var items = order.Guests.SelectMany(x => x.Items).Where(x => itemIds.Contains(x.Id)).ToList();
        if (items.Count != itemIds.Distinct().Count())
            return null;
        order.Guests.ForEach(x => x.Items.RemoveAll(items.Contains));
        return items;
    }

    public static Menu Menu(PluginState state) => state.Menu.Deserialize<Menu>(PluginJson.Options)!;

    public static IReadOnlyList<Section> Sections(PluginState state) => state.Sections.Deserialize<List<Section>>(PluginJson.Options)!;
}
