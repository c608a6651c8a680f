/*
 * Drives the table order screens through the app's services and navigation against the in-process
 * server, then checks both the page's view model and the server's stored orders. Login connects to
 * the harness server and signs in, and every opener here calls it first. OpenNewOrder and
 * OpenSeedOrder land on the two kinds of order page and give the menu a no-op haptic callback
 * before TapInMenu starts clicking items. Several tests poll with short delays because list loads,
 * searches and prints finish after the awaited call returns.
 */
using MvvmCross.Navigation;
using Waiter.Mobile.Core.Application.OrderRepositoryManager;
using Waiter.Mobile.Core.UI.Pages.Begin;
using Waiter.Mobile.Core.UI.Pages.Login;
using Waiter.Mobile.Core.UI.Pages.OrderPage.MenuItems;
using Waiter.Mobile.Core.UI.Pages.OrderPage.OrderItems;
using Waiter.Mobile.Core.UI.Pages.OrderPage.TableService.ViewModels;
using Waiter.Mobile.Core.UI.Pages.OrderPage.ViewModels;
using Waiter.Mobile.Core.UI.Pages.OrdersPage;
using Waiter.Mobile.Core.UI.Pages.OrderTypes;
using Waiter.Shared.Domain.OrderAggregate;
using Waiter.Shared.Network.DTO.OrderCreation;

namespace Waiter.Tests.Core;

/// <summary>
/// The table order page as the app joins it, over the in-process server; the test plays the
/// view's part (the menu's haptic feedback).
/// </summary>
public class OrderPageTests
{
    /// <summary>
    /// Table id given to every new order built here; OrderServiceTests uses the same value.
    /// </summary>
    static readonly Guid FreeTable = Guid.Parse("21000000-0000-4000-8000-000000000005");

    /// <summary>
    /// Both steps are awaited in order, so callers start from a finished sign-in with the terminal
    /// connected first.
    /// </summary>
    internal static async Task Login(AppHarness app)
    {
        await app.Resolve<IBeginViewModelService>().ConnectToTerminal(app.ServerQr);
        await app.Resolve<ILoginViewModelService>().Login("1234");
    }

    internal static async Task<NewOrderViewModel> OpenNewOrder(AppHarness app)
    {
        await Login(app);
        // Describes one table and one guest named "1" with no items; the page is expected to be a
        // NewOrderViewModel as soon as navigation returns.
        await app.Resolve<IMvxNavigationService>().Navigate<NewOrderViewModel, OrderDto>(new OrderDto([FreeTable], [new GuestDto("1", [])], null, 1));
        var page = Assert.IsType<NewOrderViewModel>(app.CurrentScreen);
        // Set before any menu tap, so the clicks TapInMenu fires have a callback to call.
        page.Menu.HapticFeedback = () => { };
        return page;
    }

    /// <summary>
    /// Names are tapped in turn against the menu's current level, so a category must come before
    /// the products inside it. Example: ("Soups", "Tomato soup") opens Soups and then taps the
    /// soup. Single throws if a name is missing or appears twice at that level.
    /// </summary>
    internal static async Task TapInMenu(IOrderViewModel page, params string[] names)
    {
        foreach (var name in names)
            await page.Menu.ItemClickCommand.ExecuteAsync(page.Menu.Level.Items.Single(x => x.Name == name));
    }

    [Fact]
    public async Task A_seed_order_opens_with_its_guests_and_their_items_and_the_first_guest_selected()
    {
        await using var app = await AppHarness.Start();
        await Login(app);
        await app.Resolve<IMvxNavigationService>().Navigate<OrdersViewModel>();
        var orders = await app.WaitForScreen<OrdersViewModel>();
        // Polls up to 200 times at 25 ms, about five seconds, until the list has loaded, since it
        // fills after navigation returns.
        for (var i = 0; i < 200 && orders.Orders.Count == 0; i++)
            await Task.Delay(25);

        // Opens seed order 101 through the list's own command, the way a tap would.
        await orders.OpenOrderCommand.ExecuteAsync(orders.Orders.Single(x => x.Number == 101));

        var page = Assert.IsType<InstanceTableOrderViewModel>(app.CurrentScreen);
        // The seed gives order 101 guests "1" and "2"; the first guest's items are checked in
        // display order.
        Assert.Equal(["1", "2"], page.GuestSections.Select(x => x.Name));
        Assert.Equal(["Tomato soup", "Coperto"], page.ItemsForSection(page.GuestSections[0]).Select(x => x.Name));
        Assert.Same(page.GuestSections[0], page.SelectedSection);
    }

    /// <summary>
    /// Unlike the list path, fetches order 101 from the order service by the id the server holds
    /// and navigates straight to the page with it.
    /// </summary>
    internal static async Task<InstanceTableOrderViewModel> OpenSeedOrder(AppHarness app)
    {
        await Login(app);
        // The phone's copy of the order, as the orders list gets it from the server.
        var order = await app.Resolve<IOrderService>().GetOrder(app.Server.State.Orders.Single(x => x.Number == 101).Id);
        await app.Resolve<IMvxNavigationService>().Navigate<InstanceTableOrderViewModel, Order>(order);
        var page = Assert.IsType<InstanceTableOrderViewModel>(app.CurrentScreen);
        page.Menu.HapticFeedback = () => { };
        return page;
    }

    [Fact]
    public async Task A_tapped_guest_is_selected_the_menu_opens_and_new_items_go_to_that_guest()
    {
        await using var app = await AppHarness.Start();
        var page = await OpenSeedOrder(app);
        var menuShown = false;
        // Records the menu's Show call so the test can tell that the guest tap opened the menu.
        page.Menu.Show = () => menuShown = true;
        var second = page.GuestSections[1];

        // Tapping the second guest selects it, so the product tapped next goes to that guest, not
        // the first.
        await page.ElementClickCommand.ExecuteAsync(second);
        await TapInMenu(page, "Soups", "Minestrone");

        Assert.True(menuShown);
        Assert.Same(second, page.SelectedSection);
        Assert.False(page.GuestSections[0].IsSelected);
        Assert.Contains("Minestrone", page.ItemsForSection(second).Select(x => x.Name));
    }

    [Fact]
    public async Task Search_lists_the_matching_products_by_name_and_an_emptied_query_returns_to_the_menu()
    {
        await using var app = await AppHarness.Start();
        var page = await OpenSeedOrder(app);
        var menu = page.Menu.Level;

        // Upper-case "SOUP" is expected to match both soups, listed in name order.
        page.Search.Query = "SOUP";
        // Polls for up to about five seconds until the search reports itself active.
        for (var i = 0; i < 200 && !page.Search.IsActive; i++)
            await Task.Delay(25);
        Assert.Equal(["Chicken noodle soup", "Tomato soup"], page.Menu.Level.Items.Select(x => x.Name));

        page.Search.Query = string.Empty;
        // Clearing the query must restore the very level object saved before the search, not a
        // rebuilt one.
        Assert.Same(menu, page.Menu.Level);

        // A query emptied, or a search stopped, before its results come shows none afterwards.
        page.Search.Query = "SOUP";
        // The query is cleared before results can come; the half-second wait gives a late result
        // time to arrive, and the menu must still be the original level.
        page.Search.Query = string.Empty;
        await Task.Delay(500);
        Assert.Same(menu, page.Menu.Level);
        // A no-op keyboard-hide action is given before Stop, since no view supplies one.
        page.Search.SetHideKeyboardAction(() => { });
        page.Search.Query = "SOUP";
        page.Search.Stop();
        await Task.Delay(500);
        Assert.False(page.Search.IsActive);
    }

    [Fact]
    public async Task Hiding_served_items_hides_deleted_lines_until_shown_again()
    {
        await using var app = await AppHarness.Start();
        var page = await OpenNewOrder(app);
        await TapInMenu(page, "Soups", "Tomato soup");
        ((ObservableOrderProduct)page.Items[0]).OrderProduct.Deleted = true;

        // The line was marked deleted on its product; the first toggle hides it and the second
        // shows it again, so the command flips between the two states.
        page.ShowHideServedItemsCommand.Execute();
        Assert.Empty(page.Items);
        page.ShowHideServedItemsCommand.Execute();
        Assert.Single(page.Items);
    }

    [Fact]
    public async Task A_new_order_starts_order_taking_with_the_menu()
    {
        await using var app = await AppHarness.Start();
        var page = await OpenNewOrder(app);
        var menuShown = new TaskCompletionSource();
        // Show completes the source, and the five-second WaitAsync turns a menu that never opens
        // into a timeout failure instead of a hang.
        page.Menu.Show = menuShown.SetResult;

        page.StartOrderTakingIfNeeded();

        await menuShown.Task.WaitAsync(TimeSpan.FromSeconds(5));
    }

    [Fact]
    public async Task A_product_tapped_in_the_menu_of_a_new_order_is_on_the_server_after_leaving()
    {
        await using var app = await AppHarness.Start();
        var page = await OpenNewOrder(app);

        await TapInMenu(page, "Soups", "Tomato soup");
        // Taps Tomato soup again at the level the first call left open; the two taps are expected
        // to make one line of amount 2, not two lines.
        await TapInMenu(page, "Tomato soup");
        // Leaving the order is what saves it, so the server's copy is read only after exit.
        await page.ExitFromOrderCommand.ExecuteAsync();

        var soup = Assert.IsAssignableFrom<ObservableOrderProduct>(Assert.Single(page.Items));
        Assert.Equal(2, soup.Amount);
        var saved = app.Server.State.Orders.Single(x => x.Id == page.Order.Id);
        // The server's line keeps the same id as the phone's line.
        Assert.Equal(soup.Id, Assert.Single(saved.Guests[0].Items).Id);
        Assert.Equal(2, ((OrderProduct)saved.Guests[0].Items[0]).Amount);
    }

    [Fact]
    public async Task Leaving_an_empty_new_order_deletes_it()
    {
        await using var app = await AppHarness.Start();
        var page = await OpenNewOrder(app);
        // A new order exists on the server as soon as it is opened, before anything is added.
        Assert.Contains(app.Server.State.Orders, x => x.Id == page.Order.Id);

        await page.ExitFromOrderCommand.ExecuteAsync();

        Assert.DoesNotContain(app.Server.State.Orders, x => x.Id == page.Order.Id);
    }

    [Fact]
    public async Task Printing_asks_for_the_order_type_first_when_the_restaurant_requires_one()
    {
        await using var app = await AppHarness.Start();
        // Set before OpenNewOrder signs in.
        app.Server.State.Configuration["orderTypeRequirement"] = 1;
        var page = await OpenNewOrder(app);
        await TapInMenu(page, "Soups", "Tomato soup");

        // Printing stops at the order type screen, and the order still has no type while it is
        // open.
        await page.PrintNotPrintedItemsWithOrderTypeIfRequired(page.Items);
        var orderTypes = await app.WaitForScreen<OrderTypesViewModel>();
        Assert.Null(page.Order.OrderType);
        // Choosing Takeaway lets the print go on; both the print time and the type are then read
        // from the server's copy.
        await orderTypes.ItemClickCommand.ExecuteAsync(orderTypes.Items.Single(x => x.Name == "Takeaway"));

        // Re-reads the server's order on each call, so the loop below sees the print time once it
        // is set.
        OrderProduct Soup() => (OrderProduct)Assert.Single(app.Server.State.Orders.Single(x => x.Id == page.Order.Id).Guests[0].Items);
        for (var i = 0; i < 200 && Soup().PrintTime == null; i++)
            await Task.Delay(25);
        Assert.NotNull(Soup().PrintTime);
        Assert.Equal("Takeaway", app.Server.State.Orders.Single(x => x.Id == page.Order.Id).OrderType?.Name);
    }
}
