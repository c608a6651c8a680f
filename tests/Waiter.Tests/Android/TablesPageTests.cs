/*
 * A free table, 5, gets a new order. The coperto count is asked first, then the order page opens,
 * and the server's new order must hold the Lemonade added and one coperto on its first guest.
 */
using Android.StandIn;
using AndroidHost;
using PluginServer;
using Waiter.Shared.Domain.OrderAggregate;

namespace Waiter.Tests.Android;

public class TablesPageTests
{
    [Fact]
    public async Task A_free_table_gives_a_new_order_after_its_coperto_count_and_the_server_holds_the_product_added()
    {
        await using var server = await PluginServerHost.StartAsync();
        Assert.True(PhoneSession.Open(server, "1234"));
        Assert.True(Phone.WaitUntil(() => Phone.Find("table_name") != null));

        Assert.Contains("#coperto_recyclerview", PhoneHost.Execute("tap 5"));
        // One tap of plus gives the single coperto checked at the end.
        PhoneHost.Execute("tap coperto_item_plus");
        Assert.Contains("#order_items", PhoneHost.Execute("tap done_button"));
        PhoneHost.Execute("tap Drinks");
        PhoneHost.Execute("tap Lemonade");
        PhoneHost.Execute("back");
        Assert.Contains("#orders", PhoneHost.Execute("back"));

        // Single requires exactly one order on table 5, the one the phone just made.
        var order = server.State.Orders.Single(x => x.Tables!.Any(t => t.Alias == "5"));
        Assert.True(Phone.WaitUntil(() => order.Guests[0].Items.OfType<OrderProduct>().Any(x => x.Product.Name == "Lemonade")));
        Assert.Single(order.Guests[0].Coperto);
    }
}
