/*
 * Tests the fast-food order pages against the in-process server. One test opens an existing
 * fast-food order from the orders list. The other creates a new order from that list and edits it.
 * Both log in through OrderPageTests.Login and open the orders screen first. The second test adds
 * items with OrderPageTests.TapInMenu and saves through IOrderService before reading the server's
 * copy.
 */
using MvvmCross.Navigation;
using Waiter.Mobile.Core.Application.OrderRepositoryManager;
using Waiter.Mobile.Core.UI.Pages.OrderPage.FastFood.ViewModels;
using Waiter.Mobile.Core.UI.Pages.OrderPage.OrderItems;
using Waiter.Mobile.Core.UI.Pages.OrdersPage;
using Waiter.Shared.Domain.OrderAggregate;

namespace Waiter.Tests.Core;

/// <summary>
/// The fast-food order page as the app joins it, over the in-process server.
/// </summary>
public class FastFoodOrderTests
{
    [Fact]
    public async Task A_fast_food_order_opens_from_the_list_with_its_items_and_no_guest_headers()
    {
        await using var app = await AppHarness.Start();
        await OrderPageTests.Login(app);
        await app.Resolve<IMvxNavigationService>().Navigate<OrdersViewModel>();
        var orders = await app.WaitForScreen<OrdersViewModel>();
        // Polls until the orders list has loaded, up to 200 × 25 ms.
        for (var i = 0; i < 200 && orders.Orders.Count == 0; i++)
            await Task.Delay(25);

        await orders.OpenOrderCommand.ExecuteAsync(orders.Orders.Single(x => x.Number == 103));

        var page = Assert.IsType<InstanceFastFoodOrderViewModel>(app.CurrentScreen);
        Assert.Equal(["Lemonade"], page.Elements.Select(x => Assert.IsAssignableFrom<IObservableItem>(x).Name));
        // A fast-food order shows its items without any guest sections.
        Assert.Empty(page.GuestSections);
        Assert.Equal("Order 103", page.Title);
    }

    [Fact]
    public async Task Items_added_repeated_and_deleted_on_a_new_fast_food_order_reach_the_server()
    {
        await using var app = await AppHarness.Start();
        await OrderPageTests.Login(app);
        await app.Resolve<IMvxNavigationService>().Navigate<OrdersViewModel>();
        await (await app.WaitForScreen<OrdersViewModel>()).NewFastFoodOrderCommand.ExecuteAsync();
        var page = Assert.IsType<NewFastFoodOrderViewModel>(app.CurrentScreen);
        // Replaces haptic feedback with a no-op while tapping the menu in the test.
        page.Menu.HapticFeedback = () => { };
        // The new order already exists on the server as a FastFoodOrder when the page opens,
        // before any item is added.
        Assert.IsType<FastFoodOrder>(app.Server.State.Orders.Single(x => x.Id == page.Order.Id));

        await OrderPageTests.TapInMenu(page, "Drinks", "Espresso", "Lemonade");
        // The final names show the repeat lands after the Lemonade, so Items[1] is still the
        // Lemonade when it is removed, leaving two Espresso lines.
        await page.Items[0].Repeat();
        await page.RemoveItems([page.Items[1]]);
        await app.Resolve<IOrderService>().Save();

        Assert.Equal(["Espresso", "Espresso"], page.Items.Select(x => x.Name));
        var saved = app.Server.State.Orders.Single(x => x.Id == page.Order.Id).Guests.Single().Items;
        // The server's single guest holds the same item ids, in the same order, as the page.
        Assert.Equal(page.Items.Select(x => x.Id), saved.Select(x => x.Id));
    }
}
