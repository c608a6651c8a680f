/*
 * Tests the guest sections of a seeded two-guest order: adding, renaming, deleting, billing and
 * moving guests, and refreshing them after a server-side change. Each test opens the order through
 * OpenSeedOrder and acts through a guest section's commands or the screens they open. Where a
 * result has to reach the server, the test saves through the page's OrderService and reads the
 * order back with ServerOrder.
 */
using Waiter.Mobile.Core.UI.Pages;
using Waiter.Mobile.Core.UI.Pages.InOrderCopertoPage;
using Waiter.Mobile.Core.UI.Pages.MoveItems;
using Waiter.Mobile.Core.UI.Pages.RemoveItems;
using Waiter.Shared.Domain.OrderAggregate;
using Waiter.Shared.Enums;
using static Waiter.Tests.Core.OrderPageTests;

namespace Waiter.Tests.Core;

/// <summary>
/// The guests of seed order 101 (guest "1": coperto and a printed soup; guest "2": coperto and an
/// unsent burger) from the guest headers' menu, over the in-process server.
/// </summary>
public class GuestTests
{
    /// <summary>
    /// Looks up the server's copy of an order by id. Single throws if that id isn't there.
    /// </summary>
    static Order ServerOrder(AppHarness app, Guid id) => app.Server.State.Orders.Single(x => x.Id == id);

    [Fact]
    public async Task A_new_guest_is_numbered_after_the_last_guest_and_comes_with_the_coperto_chosen_for_it()
    {
        await using var app = await AppHarness.Start();
        var page = await OpenSeedOrder(app);

        // Adding a guest opens the coperto picker first, and the guest is created once a coperto
        // is picked.
        await page.AddGuestCommand.ExecuteAsync();
        var coperto = await app.WaitForScreen<InOrderCopertoViewModel>();
        // The last guest is named 2, so the new one is named guest 3.
        Assert.Equal("guest 3", coperto.Subtitle);
        await coperto.SelectCopertoCommand.ExecuteAsync(coperto.Elements.Single());

        // The new guest is appended at the end and becomes the selected section.
        var guest = page.GuestSections[^1];
        Assert.Same(guest, page.SelectedSection);
        Assert.Equal(["Coperto"], page.ItemsForSection(guest).Select(x => x.Name));
        await page.OrderService.Save();
        Assert.IsType<OrderCoperto>(Assert.Single(ServerOrder(app, page.OrderId).Guests.Single(x => x.Name == "guest 3").Items));

        // A last name without digits numbers the new guest after the count of guests.
        guest.SetName("Anna");
        // Worked number: three guests exist now, so the next one is guest 4.
        await page.AddGuestCommand.ExecuteAsync();
        Assert.Equal("guest 4", (await app.WaitForScreen<InOrderCopertoViewModel>()).Subtitle);
    }

    [Fact]
    public async Task A_guest_is_renamed_to_the_trimmed_input_and_a_blank_input_keeps_the_name()
    {
        await using var app = await AppHarness.Start();
        var page = await OpenSeedOrder(app);
        var guest = page.GuestSections[1];

        await guest.RenameCommand.ExecuteAsync();
        var sheet = await app.WaitForScreen<GuestNameViewModel>();
        // The sheet opens with the guest's current name filled in.
        Assert.Equal("2", sheet.Input);
        sheet.Input = "  Anna ";
        await sheet.DoneCommand.ExecuteAsync();
        await guest.RenameCommand.ExecuteAsync();
        sheet = await app.WaitForScreen<GuestNameViewModel>();
        // The earlier input was trimmed to Anna. Whitespace-only input counts as blank and leaves
        // that name unchanged.
        sheet.Input = "  ";
        await sheet.DoneCommand.ExecuteAsync();

        Assert.Equal("Anna", guest.Name);
        await page.OrderService.Save();
        Assert.Equal("Anna", ServerOrder(app, page.OrderId).Guests[1].Name);
    }

    [Fact]
    public async Task Deleting_a_guest_asks_first_and_one_with_printed_items_goes_to_the_write_off_page()
    {
        await using var app = await AppHarness.Start();
        var page = await OpenSeedOrder(app);

        // The first guest has a printed soup, so deleting goes straight to the write-off page with
        // that guest's items, and no confirmation alert appears.
        await page.GuestSections[0].DeleteCommand.ExecuteAsync();
        var writeOff = await app.WaitForScreen<RemoveItemsAmountViewModel>();
        Assert.Equal(["Tomato soup", "Coperto"], writeOff.Items.Select(x => x.Name));
        Assert.Empty(app.Alerts);
        await writeOff.CloseCommand.ExecuteAsync();

        // The second guest's burger is unsent, so deleting raises one confirmation alert, and
        // afterwards only guest 1 remains, here and on the server.
        await page.GuestSections[1].DeleteCommand.ExecuteAsync();
        Assert.Single(app.Alerts);
        Assert.Equal(["1"], page.GuestSections.Select(x => x.Name));
        await page.OrderService.Save();
        Assert.Equal(["1"], ServerOrder(app, page.OrderId).Guests.Select(x => x.Name));
    }

    [Fact]
    public async Task A_guest_bill_bills_that_guests_items_on_the_server()
    {
        await using var app = await AppHarness.Start();
        var page = await OpenSeedOrder(app);

        // Only the first guest's product is marked as bill-printed. The other guest's burger stays
        // New.
        await page.GuestSections[0].PrintGuestBillCommand.ExecuteAsync();

        var guests = ServerOrder(app, page.OrderId).Guests;
        Assert.Equal(OrderItemStatusInternal.GuestBillPrinted, guests[0].Items.OfType<OrderProduct>().Single().Status);
        Assert.Equal(OrderItemStatusInternal.New, guests[1].Items.OfType<OrderProduct>().Single().Status);
    }

    [Fact]
    public async Task A_guests_items_moved_to_a_new_order_are_in_that_order_on_the_server()
    {
        await using var app = await AppHarness.Start();
        var page = await OpenSeedOrder(app);
        // Item ids are captured before the move because the section is emptied afterwards.
        var ids = page.ItemsForSection(page.GuestSections[1]).Select(x => x.Id).ToList();

        await page.GuestSections[1].MoveCommand.ExecuteAsync();
        var move = await app.WaitForScreen<MoveOrderItemsViewModel>();
        Assert.Equal(["Beef burger", "Coperto"], move.Items.Select(x => x.Name));
        await move.MoveCommand.ExecuteAsync();

        // Finds whichever order now holds the first moved item. It must be a different order,
        // holding all the moved ids under a single guest.
        var newOrder = app.Server.State.Orders.Single(x => x.Guests.Any(g => g.Items.Any(i => i.Id == ids[0])));
        Assert.NotEqual(page.OrderId, newOrder.Id);
        Assert.Equal(ids.Order(), newOrder.Guests.Single().Items.Select(x => x.Id).Order());
        Assert.Empty(page.ItemsForSection(page.GuestSections[1]));
        // The original page stays open after the move.
        Assert.Same(page, app.CurrentScreen);
    }

    [Fact]
    public async Task After_a_reload_the_guest_headers_show_the_servers_guests()
    {
        await using var app = await AppHarness.Start();
        var page = await OpenSeedOrder(app);
        var before = page.GuestSections[1].Subtotal;

        // Another device takes the second guest's burger off.
        lock (app.Server.State.Gate)
            ServerOrder(app, page.OrderId).Guests[1].Items.RemoveAll(x => x is OrderProduct);
        await page.TryReloadOrder();

        // After the reload the subtotal has changed and equals the server guest's subtotal
        // computed with the app's menu.
        Assert.NotEqual(before, page.GuestSections[1].Subtotal);
        Assert.Equal(ServerOrder(app, page.OrderId).Guests[1].GetSubtotal(page.MenuService.Menu), page.GuestSections[1].Subtotal);
    }
}
