/*
 * Checks the orders screen's jobs: sorting by table, the outdated-plugin check on versions, the
 * hall filter, the waiter chooser and the quick actions sheet, the last three against the
 * in-process server. OpenOrders signs in, opens the screen and waits until orders are listed and
 * Refresh can run. Run opens the quick actions sheet for one order number and taps the action of a
 * given type. The screens each action leads to are then awaited with WaitForScreen, and the
 * server's or the list's changes with Until.
 */
using MvvmCross.Navigation;
using Waiter.Mobile.Core.Infrastructure.Extensions;
using Waiter.Mobile.Core.UI.Pages.ChooseWaiterPage;
using Waiter.Mobile.Core.UI.Pages.OrdersPage;
using Waiter.Mobile.Core.UI.Pages.OrdersPage.Sorters;
using Waiter.Mobile.Core.UI.Pages.OrdersSort;
using Waiter.Mobile.Core.UI.Pages.QuickOrderActions;
using Waiter.Mobile.Core.UI.Pages.RemoveItems;
using Waiter.Mobile.Core.UI.Pages.SectionsFilter;
using Waiter.Shared.Domain;
using Waiter.Shared.Domain.OrderAggregate;
using Waiter.Shared.Domain.Users;

namespace Waiter.Tests.Core;

/// <summary>
/// The orders screen's own jobs as the app joins them, over the in-process server, and the rules they rest on.
/// </summary>
public class OrdersScreenTests
{
    static async Task<OrdersViewModel> OpenOrders(AppHarness app)
    {
        await OrderPageTests.Login(app);
        await app.Resolve<IMvxNavigationService>().Navigate<OrdersViewModel>();
        var orders = await app.WaitForScreen<OrdersViewModel>();
        // Waits up to about five seconds for both a non-empty list and a runnable RefreshCommand,
        // the two signs used here that the first load is done.
        for (var i = 0; i < 200 && (orders.Orders.Count == 0 || !orders.RefreshCommand.CanExecute(null)); i++)
            await Task.Delay(25);
        return orders;
    }

    /// <summary>
    /// Polls every 25 ms, up to 200 times (about five seconds), then asserts the condition once
    /// more, so a timeout fails the test.
    /// </summary>
    static async Task Until(Func<bool> condition)
    {
        for (var i = 0; i < 200 && !condition(); i++)
            await Task.Delay(25);
        Assert.True(condition());
    }

    [Fact]
    public void A_sort_not_selected_starts_descending_and_the_selected_one_flips()
    {
        // Builds an order on one new table with the given alias.
        Order OnTable(string alias) => new() { Tables = [new Table(Guid.NewGuid(), alias)] };
        var byNumber = new SortByOrderNumber(SortOrder.Ascending);

        // Each SortByTableItem is built from the sorting in force. Built from the number sort it
        // is not selected and starts descending; built from its own sorting it flips, giving
        // descending, ascending, descending.
        var first = new SortByTableItem(byNumber).GetSorting();
        var second = new SortByTableItem(first).GetSorting();

        Assert.Null(new SortByTableItem(byNumber).SelectedSortOrder);
        Assert.Equal(SortOrder.Descending, first.SortOrder);
        Assert.Equal(SortOrder.Ascending, second.SortOrder);
        Assert.Equal(SortOrder.Descending, new SortByTableItem(second).GetSorting().SortOrder);
        // Descending by table compares aliases as numbers, giving "12", "3", "1"; text order would
        // put "3" first.
        Assert.Equal(["12", "3", "1"], first.Sort([OnTable("3"), OnTable("12"), OnTable("1")]).Select(x => x.Tables![0].Alias));
    }

    /// <summary>
    /// The boundary is 7.7000: 7.6999.0 counts as outdated, while 7.7000.0 and 8.40.0 do not.
    /// </summary>
    [Theory]
    [InlineData("7.6999.0", true)]
    [InlineData("7.7000.0", false)]
    [InlineData("8.40.0", false)]
    public void The_banner_shows_for_a_plugin_older_than_the_v7_api(string version, bool shown)
        => Assert.Equal(shown, new Version(version).IsOutdatedPlugin());

    [Fact]
    public async Task Unticking_a_hall_hides_its_orders_and_tables_but_not_orders_without_tables()
    {
        await using var app = await AppHarness.Start();
        var orders = await OpenOrders(app);

        await orders.SectionsFilterCommand.ExecuteAsync();
        var filter = await app.WaitForScreen<SectionsFilterViewModel>();
        // Only Main hall is unticked, and Done hands the filter back to the orders screen.
        filter.Sections.Single(x => x.Name == "Main hall").IsSelected = false;
        await filter.DoneCommand.ExecuteAsync();

        // The filter is applied after Done returns, so the test waits until one hall is left.
        await Until(() => orders.Tables.Sections.Count == 1);
        Assert.Equal("Terrace", orders.Tables.Sections[0].Name);
        // Order 103 stays, which the test name takes to be an order without a table.
        Assert.Equal([103], orders.Orders.Select(x => x.Number));
    }

    [Fact]
    public async Task The_chooser_lists_the_active_waiters_with_the_orders_waiter_ticked()
    {
        await using var app = await AppHarness.Start();
        await OrderPageTests.Login(app);
        // A user with the first seeded waiter's id but a shorter name than the chooser shows.
        var alice = new User(app.Server.State.Waiters[0].Id, "Alice");

        // The callback is a no-op; only the preselected waiter matters here.
        await app.Resolve<IMvxNavigationService>().Navigate<ChooseWaiterViewModel, ChooseWaiterViewModel.Parameter>(new(_ => { }, alice));
        var chooser = await app.WaitForScreen<ChooseWaiterViewModel>();
        await Until(() => chooser.Waiters.Count > 0);

        Assert.Equal(["Alice Walker", "Bob Miller", "Carol Davis"], chooser.Waiters.Select(x => x.User.Name));
        // Only the first row is ticked although the names differ, so the tick follows the id.
        Assert.Equal([true, false, false], chooser.Waiters.Select(x => x.IsSelected));
    }

    static async Task Run(AppHarness app, OrdersViewModel orders, int number, QuickOrderActionType type)
    {
        await orders.QuickOrderActionsCommand.ExecuteAsync(orders.Orders.Single(x => x.Number == number));
        var sheet = await app.WaitForScreen<QuickOrderActionsViewModel>();
        // Single requires exactly one action of the type on the sheet.
        await sheet.ActionClickCommand.ExecuteAsync(sheet.Actions.Single(x => x.Type == type));
    }

    [Fact]
    public async Task Change_waiter_from_the_quick_actions_gives_the_servers_order_the_chosen_waiter()
    {
        await using var app = await AppHarness.Start();
        var orders = await OpenOrders(app);

        await Run(app, orders, 102, QuickOrderActionType.ChangeWaiter);
        var chooser = await app.WaitForScreen<ChooseWaiterViewModel>();
        await Until(() => chooser.Waiters.Count > 0);
        // The chooser lists rows only after a load, hence the wait before the tap.
        await chooser.WaiterClick.ExecuteAsync(chooser.Waiters.Single(x => x.User.Name == "Bob Miller"));

        // The change reaches the server's order 102 after the tap returns, so both checks poll.
        await Until(() => app.Server.State.Orders.Single(x => x.Number == 102).User.Name == "Bob Miller");
        await Until(() => orders.Orders.All(x => x.Number != 102));
    }

    [Fact]
    public async Task Deleting_a_printed_order_with_a_reason_writes_its_items_off_and_removes_it_on_the_server()
    {
        await using var app = await AppHarness.Start();
        var orders = await OpenOrders(app);
        var id = app.Server.State.Orders.Single(x => x.Number == 101).Id;

        // Deleting order 101 asks for a removal reason first.
        await Run(app, orders, 101, QuickOrderActionType.DeleteOrder);
        var reasons = await app.WaitForScreen<RemovalReasonsViewModel>();
        await reasons.ReasonClickCommand.ExecuteAsync(reasons.Reasons.Single(x => x.Name == "Kitchen error"));

        // After the reason, the order is gone from the server and exactly one write-off names it.
        Assert.DoesNotContain(app.Server.State.Orders, x => x.Id == id);
        Assert.Equal(id, Assert.Single(app.Server.State.WriteOffs).OrderId);
        await Until(() => orders.Orders.All(x => x.Number != 101));
    }
}
