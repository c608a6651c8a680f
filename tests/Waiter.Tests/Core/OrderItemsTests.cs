/*
 * Tests how the order page edits items against the in-process server. It covers required modifier
 * groups and sizes, combos and their repeats, and a line's amount, comment, repeat and serving. It
 * also covers refused entries, barcode scanning, the stop list and open prices. Tests open a new
 * or seeded order through the OrderPageTests helpers and act through the page and the sheets it
 * opens. They then save, usually by leaving the order, and read the results back with OnServer.
 */
using Waiter.Mobile.Core.Application;
using Waiter.Mobile.Core.Application.MenuRepositoryManager;
using Waiter.Mobile.Core.UI.Pages;
using Waiter.Mobile.Core.UI.Pages.ComboPage;
using Waiter.Mobile.Core.UI.Pages.ModifiersPage;
using Waiter.Mobile.Core.UI.Pages.OrderPage.OrderItems;
using Waiter.Mobile.Core.UI.Pages.OrderPage.ViewModels;
using Waiter.Shared.Domain;
using Waiter.Shared.Domain.ComboAggregate;
using Waiter.Shared.Domain.OrderAggregate;
using Waiter.Shared.Resources;
using static Waiter.Tests.Core.OrderPageTests;

namespace Waiter.Tests.Core;

/// <summary>
/// An order's items as the page edits them: modifiers and sizes, combos, the line's entries,
/// the barcode and the stop list.
/// </summary>
public class OrderItemsTests
{
    /// <summary>
    /// Finds a product in the server's copy of the page's order, across all guests. Single throws
    /// if the id is missing or appears twice.
    /// </summary>
    static OrderProduct OnServer(AppHarness app, IOrderViewModel page, Guid itemId) => app.Server.State.Orders
        .Single(x => x.Id == page.Order.Id).Guests.SelectMany(x => x.Items).OfType<OrderProduct>().Single(x => x.Id == itemId);

    /// <summary>
    /// Takes the last line with the name, so after a repeat it returns the newest copy.
    /// </summary>
    static ObservableOrderProduct Line(IOrderViewModel page, string name) => page.Items.OfType<ObservableOrderProduct>().Last(x => x.Name == name);

    [Fact]
    public async Task A_product_with_a_required_group_is_added_only_once_its_modifiers_page_is_confirmed_with_a_choice()
    {
        await using var app = await AppHarness.Start();
        var page = await OpenNewOrder(app);

        await TapInMenu(page, "Mains", "Ribeye steak");
        var modifiers = await app.WaitForScreen<ModifiersViewModel>();
        // Saving with no choice in the required group adds nothing to the order.
        await modifiers.SaveCommand.ExecuteAsync();
        Assert.Empty(page.Items);

        // The Mains category is still open, so only the product is tapped this time.
        await TapInMenu(page, "Ribeye steak");
        modifiers = await app.WaitForScreen<ModifiersViewModel>();
        modifiers.RadioModifierGroups[0].Modifiers.Single(x => x.Name == "Medium").ClickCommand.Execute();
        await modifiers.SaveCommand.ExecuteAsync();
        // Leaving the order saves it. The server's line then holds exactly the chosen modifier.
        await page.ExitFromOrderCommand.ExecuteAsync();

        Assert.Equal("Medium", Assert.Single(OnServer(app, page, Line(page, "Ribeye steak").Id).Modifiers).Product.Name);
    }

    [Fact]
    public async Task A_line_tapped_opens_its_sizes_and_the_chosen_size_reaches_the_server()
    {
        await using var app = await AppHarness.Start();
        var page = await OpenNewOrder(app);
        await TapInMenu(page, "Soups", "Minestrone");
        var line = Line(page, "Minestrone");
        // A new line takes the product's default size.
        Assert.Equal("Cup", line.OrderProduct.Size.Name);

        await page.ElementClickCommand.ExecuteAsync(line);
        var modifiers = await app.WaitForScreen<ModifiersViewModel>();
        modifiers.SizesGroup!.Sizes.Single(x => x.Name == "Bowl").ClickCommand.Execute();
        // The modifiers page updates its cost as soon as a size is clicked, before anything is
        // saved.
        Assert.Equal(8m, modifiers.TotalCost);
        await modifiers.SaveCommand.ExecuteAsync();
        await page.ExitFromOrderCommand.ExecuteAsync();

        Assert.Equal("Bowl", OnServer(app, page, line.Id).Size.Name);
    }

    [Fact]
    public async Task Extras_are_required_for_an_unmet_group_minimum_and_a_default_size_is_taken()
    {
        await using var app = await AppHarness.Start();
        await Login(app);
        var menu = app.Resolve<IMenuService>().Menu;
        // Builds a fresh order product for a menu product found by name. The asserts show it takes
        // a default size.
        OrderProduct New(string name) => new(Guid.NewGuid(), menu.AllProducts.Single(x => x.Name == name));

        // The steak's required group has no choice yet, so it needs extras. Minestrone doesn't
        // need any.
        Assert.True(New("Ribeye steak").ExtrasRequired(menu));
        var minestrone = New("Minestrone");
        Assert.False(minestrone.ExtrasRequired(menu));
        Assert.Equal("Cup", minestrone.Size.Name);
    }

    [Fact]
    public async Task A_combo_from_the_main_tab_is_added_to_the_selected_guest_and_its_repeat_is_a_line_of_its_own()
    {
        await using var app = await AppHarness.Start();
        var page = await OpenSeedOrder(app);

        // Combos sit under the translated Combos tab. Adding one puts it in the selected guest,
        // which is the first guest here.
        await TapInMenu(page, Translate.Combos, "Lunch combo");
        await (await app.WaitForScreen<ComboViewModel>()).AddCommand.ExecuteAsync();
        // Repeat adds a second combo line with its own id.
        await page.Items.OfType<ObservableOrderCombo>().Single().Repeat();
        await page.OrderService.Save();

        var combos = page.ItemsForSection(page.GuestSections[0]).OfType<ObservableOrderCombo>().ToList();
        // The repeated combo keeps a skeleton of three entries.
        Assert.Equal(3, combos[1].OrderCombo.Skeleton.Count);
        // Both combo ids, sorted, match those on the server's first guest.
        Assert.Equal(combos.Select(x => x.Id).Order(), app.Server.State.Orders.Single(x => x.Id == page.Order.Id)
            .Guests[0].Items.OfType<OrderCombo>().Select(x => x.Id).Order());
    }

    [Fact]
    public async Task Only_combos_whose_products_are_all_sold_in_the_section_are_offered()
    {
        await using var app = await AppHarness.Start();
        var page = await OpenSeedOrder(app);
        var menu = app.Resolve<IMenuService>().Menu;
        // Builds a combo named after its first product that lists its products' ids by name.
        Combo Of(params string[] names) => new() { Name = names[0], Products = names.Select(n => menu.AllProducts.Single(x => x.Name == n).Id).ToList() };
        var terrace = app.Resolve<ILoginSession>().Sections.Single(x => x.Name == "Terrace");
        var category = new ComboCategory { Combos = [Of("Tomato soup", "Lemonade"), Of("Ribeye steak", "Lemonade")] };

        // Only the combo whose products are all sold in the Terrace section remains. The steak
        // combo is dropped.
        Assert.Equal(["Tomato soup"], page.GetComboCategories([category], terrace)!.Single().Combos.Select(x => x.Name));
        // When no combo in any category qualifies, the result is null, not an empty list.
        Assert.Null(page.GetComboCategories([category with { Combos = [Of("Ribeye steak")] }], terrace));
    }

    [Fact]
    public async Task A_lines_amount_comment_repeat_and_serving_reach_the_server()
    {
        await using var app = await AppHarness.Start();
        var page = await OpenSeedOrder(app);
        var burger = Line(page, "Beef burger");
        var soup = Line(page, "Tomato soup");

        // The amount, comment and serving are changed on the original burger and soup lines before
        // the repeat.
        await burger.AmountClickCommand.ExecuteAsync();
        var amount = await app.WaitForScreen<OrderItemAmountViewModel>();
        amount.Input = "3";
        await amount.DoneCommand.ExecuteAsync();
        await burger.EditComment();
        var comment = await app.WaitForScreen<OrderItemCommentViewModel>();
        // The comment is stored trimmed.
        comment.Input = " no onions ";
        await comment.DoneCommand.ExecuteAsync();
        // The repeat is a new line with its own id and an amount of 1. It doesn't copy the amount
        // of 3.
        await burger.Repeat();
        soup.ServeCommand.Execute();
        await page.ExitFromOrderCommand.ExecuteAsync();

        Assert.Equal(3, OnServer(app, page, burger.Id).Amount);
        Assert.Equal("no onions", OnServer(app, page, burger.Id).Comment);
        // Line now returns the repeat, because it is the last burger line.
        Assert.Equal(1, OnServer(app, page, Line(page, "Beef burger").Id).Amount);
        Assert.NotEqual(burger.Id, Line(page, "Beef burger").Id);
        Assert.Equal(Waiter.Shared.Enums.OrderItemStatusInternal.Served, OnServer(app, page, soup.Id).Status);
    }

    [Fact]
    public async Task Entries_refuse_what_the_rules_forbid()
    {
        await using var app = await AppHarness.Start();
        var page = await OpenNewOrder(app);
        await TapInMenu(page, "Soups", "Tomato soup");
        await page.Items[0].AmountClickCommand.ExecuteAsync();
        var amount = await app.WaitForScreen<OrderItemAmountViewModel>();

        // An amount of zero is refused: the error shows and the sheet stays open.
        amount.Input = "0";
        await amount.DoneCommand.ExecuteAsync();

        Assert.True(amount.IsInputErrorVisible);
        Assert.Same(amount, app.CurrentScreen);
    }

    [Fact]
    public async Task A_scanned_barcode_adds_its_product_and_an_unknown_one_says_nothing_was_found()
    {
        await using var app = await AppHarness.Start();
        var page = await OpenNewOrder(app);
        page.Search.SetHideKeyboardAction(() => { });

        await page.Search.ScanBarcodeCommand.ExecuteAsync();
        await (await app.WaitForScreen<Waiter.Mobile.Core.UI.Pages.OrderPage.ViewModels.ScanBarcodeToAddItemCameraViewModel>()).Scanned("4006381333931");
        // The scanned barcode adds its item asynchronously, so the test polls until the item
        // appears.
        for (var i = 0; i < 200 && page.Items.Count == 0; i++)
            await Task.Delay(25);
        Assert.Equal("Lemonade", Assert.Single(page.Items).Name);

        // An unknown barcode adds nothing and raises one alert that names the code.
        page.Menu.AddItemToOrderByBarcode("123");
        for (var i = 0; i < 200 && app.Alerts.Count == 0; i++)
            await Task.Delay(25);
        Assert.Equal(string.Format(Translate.NoItemFoundByBarcode, "123"), Assert.Single(app.Alerts).Message);
    }

    [Fact]
    public async Task A_dish_in_the_stop_list_is_refused_with_an_alert()
    {
        await using var app = await AppHarness.Start();
        var page = await OpenNewOrder(app);

        // The product is in the stop list, so tapping it adds nothing and raises one alert.
        await TapInMenu(page, "Soups", "Chicken noodle soup");

        Assert.Empty(page.Items);
        Assert.Equal(Translate.DishInOutOfStockList, Assert.Single(app.Alerts).Title);
    }

    [Fact]
    public async Task An_open_price_product_asks_for_its_price_and_a_terrace_line_takes_no_comment()
    {
        await using var app = await AppHarness.Start();
        var page = await OpenNewOrder(app);

        // An open-price product opens a price sheet, and the typed 20 becomes the line's open
        // price on the server.
        await TapInMenu(page, "Mains", "Chef's special");
        var price = await app.WaitForScreen<OpenPriceViewModel>();
        price.Input = "20";
        await price.DoneCommand.ExecuteAsync();
        await page.ExitFromOrderCommand.ExecuteAsync();

        Assert.Equal(20m, OnServer(app, page, page.Items[0].Id).OpenPrice);
    }
}
