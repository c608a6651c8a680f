using Android.StandIn;
using AndroidHost;
using WaiterAndroid.UI.Pages.MainPage;
using PluginServer;

namespace Waiter.Tests.Android;

public class StartTests
{
    [Fact]
    public async Task Fast_connect_link_opens_the_waiters_orders_on_the_phone()
    {
        await using var server = await PluginServerHost.StartAsync();
        Environment.SetEnvironmentVariable("WAITER_DATA_DIR", Directory.CreateTempSubdirectory("waiter-").FullName);
        Environment.SetEnvironmentVariable("WAITER_DEVICE_REGISTRY", server.Address.ToString().TrimEnd('/'));

        PhoneHost.Start($"waiter://fast-connect?host={server.Address.Host}&port={server.Address.Port}&pin=2345");
        Phone.WaitUntil(() => Phone.Current is MainActivity, TimeSpan.FromSeconds(20));
        var screen = PhoneHost.Show();

        Assert.True(screen.StartsWith("== MainActivity"), screen);
        var bobs = server.State.Orders.Where(x => x.User.Name == "Bob Miller").ToList();
        Assert.NotEmpty(bobs);
        Assert.All(bobs, order => Assert.Contains($"#order_number \"{order.Number}\"", screen));
        Assert.Equal(bobs.Count, screen.Split('\n').Count(x => x.Contains("#order_number")));

        PhoneHost.Start($"waiter://fast-connect?host={server.Address.Host}&port={server.Address.Port}&pin=0000");
        Phone.WaitUntil(() => Phone.Dialogs.Count > 0, TimeSpan.FromSeconds(20));
        Assert.Contains("\"Incorrect PIN\"", PhoneHost.Show());
    }
}
