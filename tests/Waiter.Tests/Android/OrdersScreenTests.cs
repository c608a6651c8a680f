/*
 * Sets an older plugin version in the server's configuration, then checks that the orders screen
 * shows the update banner and that sorting by table twice reverses the orders.
 */
using Android.StandIn;
using AndroidHost;
using PluginServer;

namespace Waiter.Tests.Android;

public class OrdersScreenTests
{
    /// <summary>
    /// Reads the order numbers in screen order from lines such as #order_number "101", taking the
    /// text between the first pair of quotes.
    /// </summary>
    static int[] Numbers(string screen) =>
        screen.Split('\n').Where(x => x.Contains("#order_number")).Select(x => int.Parse(x.Split('"')[1])).ToArray();

    [Fact]
    public async Task Under_an_old_plugin_the_orders_show_the_banner_and_sorting_by_table_twice_reverses_them()
    {
        await using var server = await PluginServerHost.StartAsync();
        // This is set before the phone connects, so the app reads the older version when it logs
        // in.
        server.State.Configuration["pluginVersion"] = "7.6000.0";
        Assert.True(PhoneSession.Open(server, "1234"));
        Assert.True(Phone.WaitUntil(() => Phone.Find("101") != null));
        Assert.Contains("#update_warning_main_text \"Plugin update needed\"", PhoneHost.Show());

        PhoneHost.Execute("tap sort");
        Assert.Equal([103, 102, 101], Numbers(PhoneHost.Execute("tap By table")));
        PhoneHost.Execute("tap sort");
        Assert.Equal([101, 102, 103], Numbers(PhoneHost.Execute("tap By table")));
    }
}
