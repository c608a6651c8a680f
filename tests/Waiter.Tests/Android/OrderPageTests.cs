/*
 * Two tests of the order page of order 101. In each, items chosen on the phone must reach the
 * second guest of the server's order: first a product tapped in the menu, then a product with a
 * modifier chosen on its page together with a scanned barcode. Each test leaves the order page
 * before checking, and the session is closed on dispose.
 */
using Android.StandIn;
using AndroidHost;
using PluginServer;
using Waiter.Shared.Domain.OrderAggregate;

namespace Waiter.Tests.Android;

public class OrderPageTests : IDisposable
{
    public void Dispose() => PhoneSession.Close();

    [Fact]
    public async Task A_product_tapped_in_the_menu_goes_to_the_selected_guest_of_the_servers_order()
    {
        await using var server = await PluginServerHost.StartAsync();
        Assert.True(PhoneSession.Open(server, "1234"));
        Assert.True(Phone.WaitUntil(() => Phone.Find("101") != null));

        PhoneHost.Execute("tap 101");
        // Tapping the second guest's header opens the menu for that guest; the screen returned
        // still lists the order's items, among them Beef burger.
        Assert.Contains("#item_name \"Beef burger\"", PhoneHost.Execute("tap text_view_guest_name#2"));
        PhoneHost.Execute("tap Drinks");
        PhoneHost.Execute("tap Lemonade");
        PhoneHost.Execute("back");
        var screen = PhoneHost.Execute("back");

        Assert.DoesNotContain("#order_items", screen);
        // Guests[1] is the guest whose header, text_view_guest_name#2, was tapped above.
        var guest = server.State.Orders.Single(x => x.Number == 101).Guests[1];
        Assert.True(Phone.WaitUntil(() => guest.Items.OfType<OrderProduct>().Any(x => x.Product.Name == "Lemonade")));
    }

    [Fact]
    public async Task A_modifier_chosen_on_its_page_and_a_scanned_barcode_reach_the_servers_order()
    {
        await using var server = await PluginServerHost.StartAsync();
        Assert.True(PhoneSession.Open(server, "1234"));
        Assert.True(Phone.WaitUntil(() => Phone.Find("101") != null));

        PhoneHost.Execute("tap 101");
        PhoneHost.Execute("tap text_view_guest_name#2");
        PhoneHost.Execute("tap Mains");
        // A product with a modifier group opens its modifiers page instead of being added at once.
        Assert.Contains("#group_name \"Doneness\"", PhoneHost.Execute("tap Ribeye steak"));
        PhoneHost.Execute("tap Medium");
        Assert.Contains("#item_modifiers \"Medium\"", PhoneHost.Execute("tap save"));
        // Scanning first opens a prompt, which takes the code sent by the next command.
        Assert.Contains("#prompt", PhoneHost.Execute("tap scan_barcode"));
        PhoneHost.Execute("scan 4006381333931");
        PhoneHost.Execute("back");
        Assert.DoesNotContain("#order_items", PhoneHost.Execute("back"));

        var items = server.State.Orders.Single(x => x.Number == 101).Guests[1].Items.OfType<OrderProduct>();
        // Both the scanned product and the steak with its Medium modifier are waited for on the
        // second guest.
        Assert.True(Phone.WaitUntil(() => items.Any(x => x.Product.Name == "Lemonade")
            && items.Any(x => x.Product.Name == "Ribeye steak" && x.Modifiers.Any(m => m.Product.Name == "Medium"))));
    }
}
