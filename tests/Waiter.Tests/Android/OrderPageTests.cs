using Android.StandIn;
using AndroidHost;
using PluginServer;
using Waiter.Shared.Domain.OrderAggregate;
using WaiterAndroid.UI.Pages.MainPage;

namespace Waiter.Tests.Android;

public class OrderPageTests
{
    [Fact]
    public async Task A_product_tapped_in_the_menu_goes_to_the_selected_guest_of_the_servers_order()
    {
        await using var server = await PluginServerHost.StartAsync();
        Environment.SetEnvironmentVariable("WAITER_DATA_DIR", Directory.CreateTempSubdirectory("waiter-").FullName);
        Environment.SetEnvironmentVariable("WAITER_DEVICE_REGISTRY", server.Address.ToString().TrimEnd('/'));
        PhoneHost.Start($"waiter://fast-connect?host={server.Address.Host}&port={server.Address.Port}&pin=1234");
        Assert.True(Phone.WaitUntil(() => Phone.Current is MainActivity && Phone.Find("101") != null, TimeSpan.FromSeconds(20)));

        PhoneHost.Execute("tap 101");
        Assert.Contains("#item_name \"Beef burger\"", PhoneHost.Execute("tap text_view_guest_name#2"));
        PhoneHost.Execute("tap Drinks");
        PhoneHost.Execute("tap Lemonade");
        PhoneHost.Execute("back");
        var screen = PhoneHost.Execute("back");

        Assert.DoesNotContain("#order_items", screen);
        var guest = server.State.Orders.Single(x => x.Number == 101).Guests[1];
        Assert.True(Phone.WaitUntil(() => guest.Items.OfType<OrderProduct>().Any(x => x.Product.Name == "Lemonade")));
    }
}
