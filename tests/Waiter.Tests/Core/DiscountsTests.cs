/*
 * Tests the discounts and surcharges page of a seeded order, reached through the order's actions
 * screen, and the sheet that takes a flexible discount sum. OpenDiscounts builds on OpenSeedOrder
 * from the order page tests. The imported Until helper waits for flags that change only after the
 * server replies. The assertions compare the page's figures with the discounts the server holds on
 * the order.
 */
using Waiter.Mobile.Core.UI.Pages.DiscountSumPage;
using Waiter.Mobile.Core.UI.Pages.DiscountsPage;
using Waiter.Mobile.Core.UI.Pages.OrderActions;
using Waiter.Shared.Domain;
using Waiter.Shared.Domain.OrderAggregate;
using static Waiter.Tests.Core.OrderPageTests;
using static Waiter.Tests.Core.SelectionTests;

namespace Waiter.Tests.Core;

/// <summary>
/// The discounts and surcharges page of seed order 101 (subtotal 26.00), opened from the order's
/// actions, over the in-process server.
/// </summary>
public class DiscountsTests
{
    /// <summary>
    /// Discount ids as seeded on the server, compared with OrderDiscount entries and with the
    /// page's discount items.
    /// </summary>
    static readonly Guid Staff = Guid.Parse("40000000-0000-4000-8000-000000000001");
    static readonly Guid LoyaltyCard = Guid.Parse("40000000-0000-4000-8000-000000000004");

    static async Task<DiscountsViewModel> OpenDiscounts(AppHarness app)
    {
        var page = await OpenSeedOrder(app);
        // Replaces the search box's keyboard-hiding action with a no-op so the page can run
        // without a platform keyboard.
        page.Search.SetHideKeyboardAction(() => { });
        await page.OpenActionsCommand.ExecuteAsync();
        var actions = await app.WaitForScreen<OrderActionsViewModel>();
        // The actions screen has two entries. The second has an empty title and can't be executed,
        // so only the discounts entry opens anything.
        Assert.Equal(["Discounts and surcharges", ""], actions.Actions.Select(x => x.Title));
        Assert.False(actions.ActionClickCommand.CanExecute(actions.Actions[1]));
        await actions.ActionClickCommand.ExecuteAsync(actions.Actions[0]);
        return await app.WaitForScreen<DiscountsViewModel>();
    }

    [Fact]
    public async Task A_discount_applied_reaches_the_server_and_lowers_the_total_and_removing_it_restores_it()
    {
        await using var app = await AppHarness.Start();
        var discounts = await OpenDiscounts(app);
        var serverOrder = app.Server.State.Orders.Single(x => x.Number == 101);
        var staff = discounts.ObservableDiscounts.Single(x => x.Name == "Staff 20%");

        await discounts.DiscountClickCommand.ExecuteAsync(staff);
        // The click returns before the server round trip finishes, so the test waits for the item
        // to show as checked.
        await Until(() => staff.IsChecked);

        // Worked numbers: 20% of the 26.00 subtotal is 5.20, stored as a negative amount, so the
        // total is 26.00 − 5.20 = 20.80.
        Assert.Equal([new OrderDiscount(-5.20m, Staff)], serverOrder.Discounts);
        Assert.Equal(-5.20m, staff.Sum);
        Assert.Equal(26m, discounts.Subtotal);
        Assert.Equal(20.80m, discounts.Total);
        Assert.Equal("Discount 20.00%", discounts.DiscountOrSurchargeText);

        // A second click on a checked discount removes it from the server's order, and the total
        // falls back to the subtotal.
        await discounts.DiscountClickCommand.ExecuteAsync(staff);
        await Until(() => !staff.IsChecked);
        Assert.Empty(serverOrder.Discounts);
        Assert.Equal(26m, discounts.Total);
    }

    [Fact]
    public async Task The_page_lists_the_active_manual_discounts_and_those_on_the_order_and_a_surcharge_reads_as_one()
    {
        await using var app = await AppHarness.Start();
        // An automatic charge the server put on the order.
        app.Server.State.Orders.Single(x => x.Number == 101).Discounts.Add(new OrderDiscount(2.60m, LoyaltyCard));

        var discounts = await OpenDiscounts(app);

        // The names come back in alphabetical order and include the loyalty card, which was put on
        // the order on the server side only.
        Assert.Equal(["Happy hour 10%", "Loyalty card", "Manager's discount", "Staff 20%"], discounts.ObservableDiscounts.Select(x => x.Name));
        Assert.False(discounts.IsNothingHereVisible);
        // Worked number: a positive 2.60 on a 26.00 subtotal is +10%, so the page reads it as a
        // surcharge rather than a discount.
        Assert.Equal("Surcharge 10.00%", discounts.DiscountOrSurchargeText);
        Assert.True(discounts.ObservableDiscounts.Single(x => x.Id == LoyaltyCard).IsChecked);
    }

    [Fact]
    public async Task The_flexible_sum_takes_only_a_whole_sum_above_zero()
    {
        await using var app = await AppHarness.Start();
        await Login(app);
        var sums = new List<decimal>();
        // Opens the sheet directly with a discount and a callback. Each accepted sum is passed to
        // the callback, here collecting into sums.
        await app.Resolve<MvvmCross.Navigation.IMvxNavigationService>().Navigate<DiscountSumViewModel, DiscountSumViewModel.Parameter>(
            new(new Discount(Guid.NewGuid(), "Manager's discount", true, true, true), sums.Add));
        var sheet = Assert.IsType<DiscountSumViewModel>(app.CurrentScreen);
        Assert.Equal("Manager's discount", sheet.Title);
        Assert.Equal("$0.00", sheet.Placeholder);

        // Zero, a fractional amount and an empty input are each refused. The error flag, reset
        // before each try, turns on again, and no sum reaches the callback.
        foreach (var refused in new[] { "0", "12.5", "" })
        {
            sheet.IsInputErrorVisible = false;
            sheet.Input = refused;
            await sheet.DoneCommand.ExecuteAsync();
            Assert.True(sheet.IsInputErrorVisible);
        }

        sheet.Input = "15";
        await sheet.DoneCommand.ExecuteAsync();
        // Only the whole positive sum 15 reaches the callback, and the sheet closes after
        // accepting it.
        Assert.Equal([15m], sums);
        Assert.DoesNotContain(sheet, app.Screens);
    }
}
