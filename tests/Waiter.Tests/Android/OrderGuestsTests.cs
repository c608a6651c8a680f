/*
 * Adds a third guest to order 101 with a coperto, renames it Anna and moves Tomato soup to it by
 * holding the item, then checks all of this on the server's order.
 */
using Android.StandIn;
using AndroidHost;
using PluginServer;
using Waiter.Shared.Domain.OrderAggregate;

namespace Waiter.Tests.Android;

public class OrderGuestsTests
{
    [Fact]
    public async Task A_guest_added_with_its_coperto_and_renamed_takes_an_item_moved_to_it_with_a_long_tap()
    {
        await using var server = await PluginServerHost.StartAsync();
        Assert.True(PhoneSession.Open(server, "1234"));
        Assert.True(Phone.WaitUntil(() => Phone.Find("101") != null));

        PhoneHost.Execute("tap 101");
        // Adding a guest offers the coperto choice first.
        Assert.Contains("#coperto_name \"Coperto\"", PhoneHost.Execute("choose add_guest"));
        PhoneHost.Execute("tap coperto_name");
        PhoneHost.Execute("tap menu_img_btn#3");
        PhoneHost.Execute("choose rename");
        PhoneHost.Execute("type guestname_modal_name Anna");
        Assert.Contains("#text_view_guest_name \"Anna\"", PhoneHost.Execute("tap done_button"));
        // Holding an item selects it, and the action bar counts one selected.
        Assert.Contains("action bar \"1\"", PhoneHost.Execute("hold Tomato soup"));
        // The #3 suffix and guests[2] below both point at the third guest.
        PhoneHost.Execute("tap move_text_view#3");

        var guests = server.State.Orders.Single(x => x.Number == 101).Guests;
        // Polled until both the new guest and the moved item reach the server.
        Assert.True(Phone.WaitUntil(() => guests.Count == 3 && guests[2].Items.OfType<OrderProduct>().Any(x => x.Product.Name == "Tomato soup")));
        Assert.Equal("Anna", guests[2].Name);
        Assert.Single(guests[2].Coperto);
        // The soup must have left the first guest, not been copied.
        Assert.DoesNotContain(guests[0].Items, x => x is OrderProduct { Product.Name: "Tomato soup" });
    }
}
