/*
 * Each test starts an AppHarness and opens the seed order with the action bar's on and off hooks
 * wired to a flag. It selects items with a long tap, then runs a split, mix, move, remove,
 * write-off or course start, and checks both the page and the order stored on the server.
 * Write-offs go through a chain of screens that the harness waits for in turn: the amount screen,
 * the employee choice and the reasons. Server changes are read from app.Server.State, often after
 * an explicit Save.
 */
using Waiter.Mobile.Core.UI.Pages.OrderItemSplitPage;
using Waiter.Mobile.Core.UI.Pages.OrderPage.OrderItems;
using Waiter.Mobile.Core.UI.Pages.OrderPage.TableService.TableServiceOrderItems;
using Waiter.Mobile.Core.UI.Pages.OrderPage.TableService.ViewModels;
using Waiter.Mobile.Core.UI.Pages.RemoveItems;
using Waiter.Shared.Domain.Food;
using Waiter.Shared.Domain.OrderAggregate;
using Waiter.Shared.Enums;
using static Waiter.Tests.Core.OrderPageTests;

namespace Waiter.Tests.Core;

/// <summary>
/// Items of seed order 101 selected with a long tap (the action bar's part played by the test),
/// and the courses, over the in-process server.
/// </summary>
public class SelectionTests
{
    /// <summary>
    /// Id of the seed employee picked in the removal test. It is expected as the employee on the
    /// server's write-off record.
    /// </summary>
    static readonly Guid Bob = Guid.Parse("10000000-0000-4000-8000-000000000002");

    static async Task<InstanceTableOrderViewModel> OpenWithActionBar(AppHarness app)
    {
        var page = await OpenSeedOrder(app);
        // Without a real action bar these hooks only flip IsOn, so the tests can assert when the
        // page enters or leaves selection mode.
        page.ActionMode.TurnOn = () => page.ActionMode.IsOn = true;
        page.ActionMode.TurnOff = () => page.ActionMode.IsOn = false;
        return page;
    }

    /// <summary>
    /// Single throws if the name is missing or repeated, so it is only called while each name
    /// appears once on the page.
    /// </summary>
    static IObservableItem Item(InstanceTableOrderViewModel page, string name) => page.Items.Single(x => x.Name == name);

    static Order ServerOrder(AppHarness app, InstanceTableOrderViewModel page) => app.Server.State.Orders.Single(x => x.Id == page.OrderId);

    /// <summary>
    /// Polls every 25 ms up to 200 times, about five seconds, and fails the test if the condition
    /// still does not hold.
    /// </summary>
    internal static async Task Until(Func<bool> done)
    {
        for (var i = 0; i < 200 && !done(); i++)
            await Task.Delay(25);
        Assert.True(done());
    }

    [Fact]
    public async Task Split_needs_two_guests_and_a_share_of_at_least_0_001_each_and_mix_a_waiting_item_before_a_waiting_one()
    {
        await using var app = await AppHarness.Start();
        var page = await OpenWithActionBar(app);
        var soup = (ObservableTableOrderProduct)Item(page, "Tomato soup");
        // At the seed amount the soup can be split between several guests but not given to one.
        Assert.True(page.IsOrderItemSplitAllowed(soup));
        Assert.False(soup.IsSplitAllowed(1));
        // At an amount of 0.005, five guests get 0.001 each, the smallest allowed share. Six
        // guests would get about 0.00083, which is refused.
        soup.OrderProduct.Amount = 0.005m;
        Assert.True(soup.IsSplitAllowed(5));
        Assert.False(soup.IsSplitAllowed(6));

        await TapInMenu(page, "Soups", "Minestrone");
        page.Menu.HomeCommand.Execute();
        await TapInMenu(page, "Mains", "Grilled salmon");
        // Both new items are set to waiting cooking. Mixing is then offered for Minestrone, which
        // was added before Grilled salmon, but not for the salmon or the soup.
        Item(page, "Minestrone").Status = Item(page, "Grilled salmon").Status = OrderItemStatusInternal.WaitingCooking;
        Assert.False(page.IsMixAvailable(soup));
        Assert.False(page.IsMixAvailable(Item(page, "Grilled salmon")));
        Assert.True(page.IsMixAvailable(Item(page, "Minestrone")));

        await page.ElementLongClickCommand.ExecuteAsync(Item(page, "Minestrone"));
        await page.ActionMode.MixCommand.ExecuteAsync();
        // Every product on guest 0 except the soup ends up marked as a mix on the server.
        Assert.All(ServerOrder(app, page).Guests[0].Items.OfType<OrderProduct>().Where(x => x.Product.Name != "Tomato soup"), x => Assert.True(x.IsMix));
    }

    [Fact]
    public async Task Items_selected_with_a_long_tap_move_to_the_guest_whose_Move_here_is_tapped()
    {
        await using var app = await AppHarness.Start();
        var page = await OpenWithActionBar(app);
        var soup = Item(page, "Tomato soup");

        await page.ElementLongClickCommand.ExecuteAsync(soup);
        // Move here puts the selected soup last in the second guest's section and leaves selection
        // mode.
        page.GuestSections[1].MoveToThisGuestCommand.Execute();

        Assert.False(page.ActionMode.IsOn);
        Assert.Equal(soup, page.ItemsForSection(page.GuestSections[1])[^1]);
        // The move reaches the server only after Save.
        await page.OrderService.Save();
        Assert.Contains(ServerOrder(app, page).Guests[1].Items, x => x.Id == soup.Id);
        Assert.DoesNotContain(ServerOrder(app, page).Guests[0].Items, x => x.Id == soup.Id);
    }

    [Fact]
    public async Task A_selected_unprinted_item_deleted_is_gone_on_the_server()
    {
        await using var app = await AppHarness.Start();
        var page = await OpenWithActionBar(app);
        var burger = Item(page, "Beef burger");

        await page.ElementLongClickCommand.ExecuteAsync(burger);
        // An unprinted item is removed directly, without going through the write-off screens.
        await page.ActionMode.RemoveCommand.ExecuteAsync();
        await page.OrderService.Save();

        Assert.DoesNotContain(page.Items, x => x.Id == burger.Id);
        // On the server the burger belonged to guest 1.
        Assert.DoesNotContain(ServerOrder(app, page).Guests[1].Items, x => x.Id == burger.Id);
    }

    /// <summary>
    /// Removing the selected soup opens the write-off amount screen instead of deleting it.
    /// </summary>
    static async Task<RemoveItemsAmountViewModel> WriteOffSoup(AppHarness app, InstanceTableOrderViewModel page)
    {
        await page.ElementLongClickCommand.ExecuteAsync(Item(page, "Tomato soup"));
        await page.ActionMode.RemoveCommand.ExecuteAsync();
        return await app.WaitForScreen<RemoveItemsAmountViewModel>();
    }

    [Fact]
    public async Task One_write_off_kind_is_chosen_at_a_time_and_the_employee_one_only_with_an_employee()
    {
        await using var app = await AppHarness.Start();
        var page = await OpenWithActionBar(app);
        var writeOff = await WriteOffSoup(app, page);
        // The first kind and the third one, which asks for an employee, are picked by position.
        var (onHouse, onEmployee) = (writeOff.WriteoffTypes[0], (WriteoffOnAnotherEmployeeUI)writeOff.WriteoffTypes[2]);
        // Next stays disabled until a kind is chosen.
        Assert.False(writeOff.NextCommand.CanExecute());

        await writeOff.WriteoffTypeClickCommand.ExecuteAsync(onHouse);
        await writeOff.WriteoffTypeClickCommand.ExecuteAsync(onEmployee);
        // Closing the employee list without a choice keeps the kind that was chosen before.
        await (await app.WaitForScreen<ChooseEmployeeViewModel>()).CloseCommand.ExecuteAsync();
        Assert.Same(onHouse, writeOff.SelectedWriteoffType);

        await writeOff.WriteoffTypeClickCommand.ExecuteAsync(onEmployee);
        var employees = await app.WaitForScreen<ChooseEmployeeViewModel>();
        await employees.EmployeeClick.ExecuteAsync(employees.Employees.Single(x => x.Name == "Bob Miller"));
        // Choosing an employee selects the kind, puts the employee's name in its title and enables
        // Next.
        Assert.Same(onEmployee, writeOff.SelectedWriteoffType);
        Assert.Equal("At the expense of Bob Miller", onEmployee.Title);
        Assert.True(writeOff.NextCommand.CanExecute());

        // Choosing the second kind, OnOrderWaiter, resets the employee kind's title and clears its
        // employee.
        await writeOff.WriteoffTypeClickCommand.ExecuteAsync(writeOff.WriteoffTypes[1]);
        Assert.Equal(WriteoffType.OnOrderWaiter, writeOff.SelectedWriteoffType?.Type);
        Assert.Equal("At the expense of an employee", onEmployee.Title);
        Assert.Null(onEmployee.Employee);
    }

    [Fact]
    public async Task A_printed_item_written_off_on_another_employee_with_a_reason_is_removed_on_the_server()
    {
        await using var app = await AppHarness.Start();
        var page = await OpenWithActionBar(app);
        var writeOff = await WriteOffSoup(app, page);
        await writeOff.WriteoffTypeClickCommand.ExecuteAsync(writeOff.WriteoffTypes[2]);
        var employees = await app.WaitForScreen<ChooseEmployeeViewModel>();
        await employees.EmployeeClick.ExecuteAsync(employees.Employees.Single(x => x.Id == Bob));

        // Next leads to the reasons screen, and picking a reason finishes the write-off.
        await writeOff.NextCommand.ExecuteAsync();
        var reasons = await app.WaitForScreen<RemovalReasonsViewModel>();
        Assert.Equal(["Guest changed their mind", "Kitchen error", "Entered by mistake"], reasons.Reasons.Select(x => x.Name));
        await reasons.ReasonClickCommand.ExecuteAsync(reasons.Reasons[1]);

        // The soup stays in the server's order, marked Deleted, and exactly one write-off is
        // recorded with the order, reason, kind and employee.
        Assert.True(ServerOrder(app, page).Guests[0].Items.OfType<OrderProduct>().Single().Deleted);
        var (orderId, removal) = Assert.Single(app.Server.State.WriteOffs);
        Assert.Equal((page.OrderId, reasons.Reasons[1].Id, WriteoffType.OnAnotherEmployee, Bob), (orderId, removal.ReasonId, removal.WriteoffType, removal.EmployeeId));
        // The flow returns to the order page, and the page's soup is marked Deleted too.
        Assert.Same(page, app.CurrentScreen);
        Assert.True(((ObservableOrderProduct)Item(page, "Tomato soup")).Deleted);
    }

    [Fact]
    public async Task An_item_split_between_two_guests_is_shared_between_them_on_the_server()
    {
        await using var app = await AppHarness.Start();
        var page = await OpenWithActionBar(app);

        await page.ElementLongClickCommand.ExecuteAsync(Item(page, "Tomato soup"));
        await page.ActionMode.SplitCommand.ExecuteAsync();
        var split = await app.WaitForScreen<OrderItemSplitViewModel>();
        // With two guests the split screen starts with an even share, 0.5 each.
        Assert.Equal([0.5m, 0.5m], split.Guests.Select(x => x.Amount));
        await split.SplitCommand.ExecuteAsync();

        // The page shows the second soup line only some time after SplitCommand completes, so
        // Until polls for it.
        await Until(() => page.Items.Count(x => x.Name == "Tomato soup") == 2);
        var soups = ServerOrder(app, page).Guests.Select(g => g.Items.OfType<OrderProduct>().Single(x => x.Product.Name == "Tomato soup"));
        Assert.Equal([0.5m, 0.5m], soups.Select(x => x.Amount));
    }

    [Fact]
    public async Task Grouped_by_courses_a_course_started_cooks_its_waiting_items_on_the_server()
    {
        await using var app = await AppHarness.Start();
        var page = await OpenWithActionBar(app);

        // Switches the page from guest sections to course sections.
        await page.SwitchGroupingCommand.ExecuteAsync();
        var first = page.CourseSections.Single(x => x.Course.Number == CourseNumber.First);
        Assert.Contains("Tomato soup", page.ItemsForSection(first).Select(x => x.Name));
        Assert.True(first.IsStartCookingVisible);
        // Starting the first course hides its start button. After Save, the server shows guest 0's
        // only product with the Kitchen status.
        await first.StartCookingCommand.ExecuteAsync();
        await page.OrderService.Save();

        Assert.False(first.IsStartCookingVisible);
        Assert.Equal(OrderItemStatusInternal.Kitchen, ServerOrder(app, page).Guests[0].Items.OfType<OrderProduct>().Single().Status);
    }
}
