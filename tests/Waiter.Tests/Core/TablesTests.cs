/*
 * Tests that tapping a table on the orders screen opens the right order page and stores the order
 * on the in-process server. OpenTables drives the app from connecting to the terminal through PIN
 * login, sets the session's coperto flag, opens the orders list and polls until its tables are
 * loaded. WaitForOrder polls an order page until its order is initialized. The screen that opens
 * depends on the table and the flag: a free table gives a new order, with coperto a count screen
 * comes first, and a booked table raises an alert that the harness answers.
 */
using MvvmCross.Navigation;
using Waiter.Mobile.Core.Application;
using Waiter.Mobile.Core.UI.AlertDialog;
using Waiter.Mobile.Core.UI.Pages.Begin;
using Waiter.Mobile.Core.UI.Pages.Login;
using Waiter.Mobile.Core.UI.Pages.NewCopertoOrderPage;
using Waiter.Mobile.Core.UI.Pages.OrderPage.TableService.ViewModels;
using Waiter.Mobile.Core.UI.Pages.OrdersPage;
using Waiter.Mobile.Core.UI.Pages.Tables;
using Waiter.Shared.Domain.OrderAggregate;

namespace Waiter.Tests.Core;

/// <summary>
/// The tables beside the orders list and the orders a tap on a table opens, over the in-process server.
/// </summary>
public class TablesTests
{
    static async Task<TablesViewModel> OpenTables(AppHarness app, bool coperto)
    {
        await app.Resolve<IBeginViewModelService>().ConnectToTerminal(app.ServerQr);
        await app.Resolve<ILoginViewModelService>().Login("1234");
        var session = app.Resolve<LoginSession>();
        // with keeps the other coperto settings and changes only Enabled, before any order screen
        // reads the session.
        session.Coperto = session.Coperto with { Enabled = coperto };
        await app.Resolve<IMvxNavigationService>().Navigate<OrdersViewModel>();
        var tables = (await app.WaitForScreen<OrdersViewModel>()).Tables;
        // Polls every 25 ms up to 200 times. The tables may still be empty on return, and the
        // caller's Single then fails.
        for (var i = 0; i < 200 && tables.Tables.Count == 0; i++)
            await Task.Delay(25);
        return tables;
    }

    /// <summary>
    /// Returns page.Order even if the order was not initialized within about five seconds.
    /// </summary>
    static async Task<Order> WaitForOrder<T>(TableOrderViewModel<T> page)
    {
        for (var i = 0; i < 200 && !page.IsOrderInitialized; i++)
            await Task.Delay(25);
        return page.Order;
    }

    [Fact]
    public async Task A_free_table_gives_a_new_order_on_it()
    {
        await using var app = await AppHarness.Start();
        var tables = await OpenTables(app, coperto: false);
        // Table 5 is empty in the seed data.
        Assert.Equal(TableState.Empty, tables.Tables.Single(x => x.Name == "5").State);

        await tables.TableClickCommand.ExecuteAsync(tables.Tables.Single(x => x.Name == "5"));
        var order = await WaitForOrder(await app.WaitForScreen<NewOrderViewModel>());

        var saved = app.Server.State.Orders.Single(x => x.Id == order.Id);
        // On the server the order has table 5 as its only table and a single guest.
        Assert.Equal("5", Assert.Single(saved.Tables!).Alias);
        Assert.Single(saved.Guests);
    }

    [Fact]
    public async Task With_coperto_on_the_coperto_count_gives_the_new_order_a_guest_with_coperto_each()
    {
        await using var app = await AppHarness.Start();
        var tables = await OpenTables(app, coperto: true);

        await tables.TableClickCommand.ExecuteAsync(tables.Tables.Single(x => x.Name == "5"));
        var count = await app.WaitForScreen<NewCopertoOrderViewModel>();
        // Entering 2 for the single coperto item gives two guests, each holding one coperto item.
        count.AvailableCopertoItems.Single().AmountText = "2";
        await count.DoneCommand.ExecuteAsync();
        var order = await WaitForOrder(await app.WaitForScreen<NewOrderViewModel>());

        var saved = app.Server.State.Orders.Single(x => x.Id == order.Id);
        Assert.Equal(2, saved.Guests.Count);
        Assert.All(saved.Guests, x => Assert.Equal("Coperto", Assert.IsType<OrderCoperto>(Assert.Single(x.Items)).Coperto.Name));
    }

    [Fact]
    public async Task A_booked_table_started_as_a_booking_gives_its_order()
    {
        await using var app = await AppHarness.Start();
        var tables = await OpenTables(app, coperto: false);
        Assert.NotNull(tables.Tables.Single(x => x.Name == "2").Booking);

        // The harness answers the booked table's alert with Negative, which the test expects to
        // start the booking.
        app.AlertAnswer = Alert.Choice.Negative;
        await tables.TableClickCommand.ExecuteAsync(tables.Tables.Single(x => x.Name == "2"));
        var order = await WaitForOrder(await app.WaitForScreen<InstanceTableOrderViewModel>());

        Assert.Equal("2", Assert.Single(order.Tables!).Alias);
        // The order opens on table 2 as a dine-in order and is stored on the server, and the given
        // id no longer appears in the server's bookings serialized as JSON.
        Assert.Equal("Dine in", order.OrderType.Name);
        Assert.Contains(app.Server.State.Orders, x => x.Id == order.Id);
        Assert.DoesNotContain("43000000-0000-4000-8000-000000000001", app.Server.State.Bookings.ToJsonString());
    }
}
