/*
 * Checks the out-of-stock list's sections and order against remaining amounts set on the
 * in-process server. Stock replaces the server's remaining-amounts array with the given dishes,
 * each mapped by name to its fixed id, and the page's Refresh command reloads the list. Rows
 * flattens the page into text so that a whole layout can be compared in one assertion.
 */
using System.Text.Json.Nodes;
using MvvmCross.Navigation;
using Waiter.Mobile.Core.UI.Pages.OrdersPage;
using Waiter.Mobile.Core.UI.Pages.OutOfStockListPage;

namespace Waiter.Tests.Core;

public class OutOfStockListTests
{
    /// <summary>
    /// Ids line up by position with the names Stock looks up: Soup, Pie, Cake, Tea.
    /// </summary>
    static readonly string[] Ids = ["31000000-0000-4000-8000-000000000002", "31000000-0000-4000-8000-000000000003", "31000000-0000-4000-8000-000000000004", "31000000-0000-4000-8000-000000000005"];

    static void Stock(AppHarness app, params (string Name, decimal Amount)[] dishes)
    {
        var remaining = app.Server.State.RemainingAmounts.AsArray();
        remaining.Clear();
        foreach (var (name, amount) in dishes)
            remaining.Add(new JsonObject { ["id"] = Ids[Array.FindIndex(["Soup", "Pie", "Cake", "Tea"], x => x == name)], ["name"] = name, ["amount"] = amount });
    }

    /// <summary>
    /// A section gives its title and a position its name and amount, e.g. "Tea 1".
    /// </summary>
    static IEnumerable<string> Rows(OutOfStockListViewModel page) =>
        page.Items.Select(x => x is OutOfStockListSection section ? section.Title : $"{((OutOfStockListPosition)x).Name} {((OutOfStockListPosition)x).Amount}");

    [Fact]
    public async Task Stopped_dishes_come_first_newly_stopped_on_top_then_the_running_out_fewest_first()
    {
        await using var app = await AppHarness.Start();
        await OrderPageTests.Login(app);
        Stock(app, ("Soup", 0), ("Cake", 3), ("Tea", 1));

        await app.Resolve<IMvxNavigationService>().Navigate<OrdersViewModel>();
        await (await app.WaitForScreen<OrdersViewModel>()).OutOfStockListCommand.ExecuteAsync();
        var page = await app.WaitForScreen<OutOfStockListViewModel>();
        // Amount 0 counts as out of stock; positive amounts are running out and listed fewest
        // first, so Tea 1 comes before Cake 3.
        Assert.Equal(["Out of stock", "Soup 0", "Running out of stock", "Tea 1", "Cake 3"], Rows(page));

        Stock(app, ("Soup", 0), ("Pie", -1), ("Cake", 3));
        await page.RefreshCommand.ExecuteAsync();
        // Pie, newly stopped at -1, is listed above Soup, which was already stopped.
        Assert.Equal(["Out of stock", "Pie -1", "Soup 0", "Running out of stock", "Cake 3"], Rows(page));

        Stock(app, ("Pie", 2));
        await page.RefreshCommand.ExecuteAsync();
        // With nothing stopped, the Out of stock section is left out altogether.
        Assert.Equal(["Running out of stock", "Pie 2"], Rows(page));
    }
}
