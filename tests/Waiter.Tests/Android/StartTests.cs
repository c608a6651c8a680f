/*
 * Logs in through the fast-connect link with Bob Miller's PIN and checks that the orders screen
 * lists exactly his orders. It then opens the link again with a wrong PIN and expects an alert.
 */
using Android.StandIn;
using AndroidHost;
using PluginServer;

namespace Waiter.Tests.Android;

public class StartTests : IDisposable
{
    public void Dispose() => PhoneSession.Close();

    [Fact]
    public async Task Fast_connect_link_opens_the_waiters_orders_on_the_phone()
    {
        await using var server = await PluginServerHost.StartAsync();

        // The result is not asserted; the screen checks below cover it.
        PhoneSession.Open(server, "2345");
        var screen = PhoneHost.Show();

        Assert.True(screen.StartsWith("== MainActivity"), screen);
        var bobs = server.State.Orders.Where(x => x.User.Name == "Bob Miller").ToList();
        Assert.NotEmpty(bobs);
        Assert.All(bobs, order => Assert.Contains($"#order_number \"{order.Number}\"", screen));
        Assert.Equal(bobs.Count, screen.Split('\n').Count(x => x.Contains("#order_number")));

        // Opens the link again with a PIN that belongs to no waiter of the seed.
        PhoneHost.Start(PhoneSession.Link(server, "0000"));
        Phone.WaitUntil(() => Phone.Dialogs.Count > 0, TimeSpan.FromSeconds(20));
        Assert.Contains("\"Incorrect PIN\"", PhoneHost.Show());
    }
}
