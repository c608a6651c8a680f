/*
 * Opens order 103, a fast-food order, checks that its items show without guest headers, then adds
 * Espresso from the menu and waits for it on the server's order.
 */
using Android.StandIn;
using AndroidHost;
using PluginServer;
using Waiter.Shared.Domain.OrderAggregate;

namespace Waiter.Tests.Android;

public class FastFoodOrderTests
{
    [Fact]
    public async Task A_fast_food_order_opens_without_guest_headers_and_a_dish_added_reaches_the_server()
    {
        await using var server = await PluginServerHost.StartAsync();
        Assert.True(PhoneSession.Open(server, "1234"));
        Assert.True(Phone.WaitUntil(() => Phone.Find("103") != null));

        var screen = PhoneHost.Execute("tap 103");
        Assert.Contains("#item_name \"Lemonade\"", screen);
        Assert.DoesNotContain("text_view_guest_name", screen);
        PhoneHost.Execute("tap open_menu");
        PhoneHost.Execute("tap Drinks");
        PhoneHost.Execute("tap Espresso");
        PhoneHost.Execute("back");
        // The server's order is polled rather than read at once, because the item may reach the
        // server after the screen has changed.
        Assert.True(Phone.WaitUntil(() => Phone.Find("menu_items") == null));

        // Single() also asserts that this order has exactly one guest, which is where the dish
        // must land.
        var guest = server.State.Orders.Single(x => x.Number == 103).Guests.Single();
        Assert.True(Phone.WaitUntil(() => guest.Items.OfType<OrderProduct>().Any(x => x.Product.Name == "Espresso")));
    }
}
