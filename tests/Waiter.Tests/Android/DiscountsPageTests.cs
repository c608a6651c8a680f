/*
 * Drives the phone through the discounts page of order 101 and checks that the discount tapped
 * there shows in the total and is held by the server's order.
 */
using Android.StandIn;
using AndroidHost;
using PluginServer;

namespace Waiter.Tests.Android;

public class DiscountsPageTests
{
    [Fact]
    public async Task A_discount_tapped_on_the_discounts_page_is_held_by_the_servers_order()
    {
        await using var server = await PluginServerHost.StartAsync();
        Assert.True(PhoneSession.Open(server, "1234"));
        Assert.True(Phone.WaitUntil(() => Phone.Find("101") != null));

        PhoneHost.Execute("tap 101");
        PhoneHost.Execute("tap order_actions");
        PhoneHost.Execute("tap Discounts and surcharges");
        Assert.True(Phone.WaitUntil(() => Phone.Find("Staff 20%") != null));
        PhoneHost.Execute("tap Staff 20%");
        // The total on screen and the sum asserted below agree: the server keeps a discount as a
        // negative sum, so 5.20 off leaves $20.80.
        Assert.True(Phone.WaitUntil(() => PhoneHost.Execute("show").Contains("#total \"$20.80\"")));
        var screen = PhoneHost.Execute("back");

        // Going back leaves the discounts list and returns to the order's items.
        Assert.DoesNotContain("#recyclerView", screen);
        Assert.Contains("#order_items", screen);
        var order = server.State.Orders.Single(x => x.Number == 101);
        Assert.Equal(-5.20m, Assert.Single(order.Discounts).Sum);
    }
}
