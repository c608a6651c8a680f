/*
 * Drives the order page's menu. It keeps the tabs (a main tab built from the menu's root group,
 * followed by quick menu tabs), the current tab and the current navigation level, and it turns
 * item clicks and barcode scans into order changes. Setting Tab replaces Level with that tab's
 * root items. Every Level change refreshes the back command, tab visibility and the search
 * controller's IsActive. Adding a product checks stock first. It then raises the amount of an
 * existing order line, adds a coperto to a table order, or creates a new order product, opening
 * the modifiers page first when extras are required. Analytics events record where each addition
 * came from.
 */
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Waiter.Mobile.Core.Application;
using Waiter.Mobile.Core.Application.MenuRepositoryManager;
using Waiter.Mobile.Core.Infrastructure.Analytics;
using Waiter.Mobile.Core.UI.AlertDialog;
using Waiter.Mobile.Core.UI.Pages.ModifiersPage;
using Waiter.Mobile.Core.UI.Pages.OrderPage.MenuItems;
using Waiter.Mobile.Core.UI.Pages.OrderPage.MenuItems.Groups;
using Waiter.Mobile.Core.UI.Pages.OrderPage.OrderItems;
using Waiter.Mobile.Core.UI.Pages.OrderPage.OrderSections;
using Waiter.Mobile.Core.UI.Pages.OrderPage.ViewModels;
using Waiter.Mobile.Core.UI.Pages.OrderPage.TableService.ViewModels;
using Waiter.Mobile.Core.UI.SeedWork.ViewModels;
using Waiter.Shared.Domain.MenuAggregate;
using Waiter.Shared.Domain.OrderAggregate;
using Waiter.Shared.Marking;
using Waiter.Shared.Resources;
using Microsoft.Extensions.Logging;
using Waiter.Mobile.Core.Infrastructure.Logging;

namespace Waiter.Mobile.Core.UI.Pages.OrderPage.PageElements.Menu;

public class ObservableMenu : MvxNotifyPropertyChanged, IObservableMenu
{
    private readonly ILoginSession _loginSession;
    private readonly IMenuService _menuService;
    private readonly IOrderViewModel _viewModel;
    private readonly ILogger<ObservableMenu> _logger;
        
    /// <summary>
    /// Stays null until first read or set; the getter then falls back to MenuLevel.Empty.
    /// </summary>
    private MenuLevel _level;

    private MenuTab _tab;

    private IReadOnlyList<MenuTab> _tabs;

    private MvxAsyncCommand<ObservableMenuItem> _itemClickCommand;

    private MvxCommand<MenuTab> _switchTabCommand;

    private MvxCommand _homeCommand;

    private MvxCommand _previousLevelCommand;

    private bool _isVisible;

    public ObservableMenu(ILoginSession loginSession, IMenuService menuService, IOrderViewModel viewModel)
    {
        _loginSession = loginSession;
        _menuService = menuService;
        _viewModel = viewModel;
        _logger = LogHost.GetLogger<ObservableMenu>();
        // Starts empty so AreTabsVisible can read Tabs.Count before UpdateTabs runs.
        _tabs = Array.Empty<MenuTab>();
    }

    /// <summary>
    /// With a main tab and one quick menu tab at the tab's root level this is true; drilling into a
    /// group sets Level.HasPrevious and hides the tabs, as do search results.
    /// </summary>
    public bool AreTabsVisible => Tabs.Count > 1 && !Level.HasPrevious && !(Level is SearchResultsMenuLevel);

    public MenuLevel Level
    {
        get => _level ??= MenuLevel.Empty;
        set
        {
            // Reads value.Name and value.Items, so a null level cannot be assigned.
            _logger.LogInformation("Menu level '{Name}' {Count} items.", value.Name, value.Items.Count);
            SetProperty(ref _level, value);
            // These notifications run after SetProperty, so the back command's CanExecute and the
            // bindings re-read the new level.
            PreviousLevelCommand.RaiseCanExecuteChanged();
            RaisePropertyChanged(nameof(AreTabsVisible));
            _viewModel.Search.RaisePropertyChanged(nameof(ISearchController.IsActive));
        }
    }

    public MenuTab Tab
    {
        // A placeholder tab with no items is stored on first read when no tab was set.
        get => _tab ??= new MenuTab("Empty", Array.Empty<ObservableMenuItem>());
        set
        {
            // No change notification is raised for Tab itself; the assignment below starts a fresh
            // root level from the tab's items and drops any drill-down history.
            _tab = value;
            Level = new MenuLevel(value.Items);
        }
    }

    public IReadOnlyList<MenuTab> Tabs
    {
        get => _tabs;
        // The callback re-raises AreTabsVisible only when SetProperty sees a different list.
        set => SetProperty(ref _tabs, value, () => RaisePropertyChanged(nameof(AreTabsVisible)));
    }

    /// <summary>
    /// When set, it is placed first in the main tab the next time UpdateTabs builds the tabs.
    /// </summary>
    public ObservableMenuComboRootGroup? ComboRoot { get; set; }

    public MvxAsyncCommand<ObservableMenuItem> ItemClickCommand => _itemClickCommand ??= new MvxAsyncCommand<ObservableMenuItem>(OnItemClick);

    public MvxCommand PreviousLevelCommand => _previousLevelCommand ??= new MvxCommand(GoToPreviousLevel, () => Level.HasPrevious);

    /// <summary>
    /// Tab switching is disabled once the guest bill has been printed.
    /// </summary>
    public MvxCommand<MenuTab> SwitchTabCommand => _switchTabCommand ??= new MvxCommand<MenuTab>(SwitchTab, _ => !_viewModel.GuestBillPrinted);

    private void SwitchTab(MenuTab tab)
    {
        // Search is stopped first, then the Tab setter resets the level to the new tab's root.
        _viewModel.Search.Stop();
        Tab = tab;
    }

    public MvxCommand HomeCommand => _homeCommand ??= new MvxCommand(GoHome);

    /// <summary>
    /// Show and Collapse must be assigned by the view before EnsureOpen or anything else invokes
    /// them.
    /// </summary>
    public Action Show { get; set; } = null!;
    public Action Collapse { get; set; } = null!;

    public bool IsVisible
    {
        get => _isVisible;
        set
        {
            SetProperty(ref _isVisible, value);
            // Hiding the menu while search is active clears the query and returns to the menu.
            if (IsCollapsedInSearchState(value))
                _viewModel.Search.ClearQueryAndReturnToMenuCommand.Execute();
        }
    }

    /// <summary>
    /// Must be assigned before AddMenuItemToOrder(Product) runs, since that method invokes it.
    /// </summary>
    public Action HapticFeedback { get; set; } = null!;

    private bool IsCollapsedInSearchState(bool isVisible) => !isVisible && _viewModel.Search.IsActive;

    /// <summary>
    /// Calls Show only when hidden; it does not set IsVisible itself.
    /// </summary>
    public void EnsureOpen()
    {
        if (IsVisible)
            return;

        _logger.LogInformation("Show menu.");
        Show();
    }

    /// <summary>
    /// The current level's type decides whether the click counts as a search result or a menu pick.
    /// </summary>
    private Task OnItemClick(ObservableMenuItem observableMenuItem) => Level switch
    {
        SearchResultsMenuLevel => OnSearchResultClick(observableMenuItem),
        _ => OnNotSearchResultClick(observableMenuItem)
    };

    private Task OnSearchResultClick(ObservableMenuItem observableMenuItem)
    {
        _logger.LogInformation("A search result '{Name}' clicked.", observableMenuItem.Name);
        // The source is saved for items added after this click, and the query is cleared before
        // the item's own click handling runs.
        _viewModel.ItemSourcePreferences.SaveFutureNewItemSource(NewItemSource.Search);
        _viewModel.Search.ClearQuery();
        return observableMenuItem.OnClick(_viewModel, _viewModel.NavigationService);
    }

    private Task OnNotSearchResultClick(ObservableMenuItem observableMenuItem)
    {
        _logger.LogInformation("A menu item '{Name}' clicked.", observableMenuItem.Name);
        _viewModel.ItemSourcePreferences.SaveFutureNewItemSource(NewItemSource.Menu);
        _viewModel.Search.ClearQuery();
        return observableMenuItem.OnClick(_viewModel, _viewModel.NavigationService);
    }

    public void GoToPreviousLevel()
    {
        _logger.LogInformation("Menu navigation - Go to previous level");
        // Throws at a root level; in the UI, PreviousLevelCommand's CanExecute prevents this.
        Level = Level.Previous ?? throw new InvalidOperationException("No previous menu level.");
    }

    public void GoHome()
    {
        _logger.LogInformation("Menu navigation - Go home");
        // A new root level is built from the current tab, so all drill-down history is discarded.
        Level = new MenuLevel(Tab.Items);
    }

    public void UpdateTabs()
    {
        Tabs = CreateTabs();
        // CreateTabs puts the main tab first, so the list is never empty and index 0 is the main
        // tab.
        Tab = Tabs[0];
    }

    private List<MenuTab> CreateTabs()
    {
        var tabs = new List<MenuTab>
        {
            GetMainTab()
        };

        tabs.AddRange(GetQuickMenuTabs());
        return tabs;
    }

    private MenuTab GetMainTab()
    {
        // Root group items are filtered by the order's table section, and ComboRoot, if present,
        // is put at index 0.
        var mainGroup = new ObservableMenuProductGroup(_menuService.Menu.RootGroup, _loginSession);
        var items = mainGroup.GetMenuItems(_viewModel.TableSection).ToList();
        if (ComboRoot != null)
            items.Insert(0, ComboRoot!);
        return new MenuTab(Translate.Main, items);
    }

    private IEnumerable<MenuTab> GetQuickMenuTabs()
    {
        IEnumerable<QuickMenuPage> pages = _menuService.Menu.GetQuickMenuTabs(_viewModel.TableSection);

        // Pages with no items are skipped, but a page whose items are all filtered out below still
        // yields an empty tab.
        foreach (var page in pages.Where(x => x.Items.Any()))
        {
            var items = new List<ObservableMenuItem>();
            // Each product item is kept only if its product is included in the table section and
            // is wrapped with its own product group; a group item is added only if FindGroup
            // returns a group for the section.
            foreach (var item in page.Items.Distinct())
            {
                if (item.Product != null)
                {
                    if (!item.Product.IncludedInSection(_viewModel.TableSection))
                        continue;
                    var group = _menuService.GetProductGroup(item.Product);
                    items.Add(new ObservableMenuProduct(item.Product, new ObservableMenuProductGroup(group, _loginSession)));
                }
                else
                {
                    var group = _menuService.Menu.FindGroup(item.ProductGroupId, _viewModel.TableSection);
                    if (group != null)
                        items.Add(new ObservableMenuProductGroup(group, _loginSession));
                }
            }

            yield return new MenuTab(page.Name, items);
        }
    }

    /// <summary>
    /// Async void, so the caller cannot observe failures; everything is inside try, and any
    /// exception is logged and shown as an alert.
    /// </summary>
    public async void AddItemToOrderByBarcode(string barcode)
    {
        try
        {
            _logger.LogInformation("Searching the item by barcode '{Barcode}'.", barcode);
            // The rest runs back on the UI thread, including the alert and the order changes that
            // follow.
            var product = await _viewModel.DoWithProgress(_menuService.GetItemByBarcode(barcode, _viewModel.TableSection));
            await AddProductToOrderIfFound(barcode, product);
        }
        catch (Exception e)
        {
            _logger.LogError(e, "Failed to find item by barcode.");
            await Alert.Builder.FromException(e).Show().ConfigureAwait(false);
        }
    }

    private async Task AddProductToOrderIfFound(string barcode, Product? product)
    {
        if (product == null)
            await ShowBarcodeNotFound(barcode).ConfigureAwait(false);
        else
        {
            _logger.LogInformation("Item source - Barcode");
            TrackItemAddByBarcode(product);
            // When the barcode parses as a Chestny Znak data matrix, it is passed by ref and then
            // used as the marking code, and the product always gets a new order line. Otherwise
            // the plain path may just raise an existing line's amount.
            if (ChestnyZnakDataMatrixParser.TryParse(ref barcode, out _))
                await AddMenuItemToOrder(product, barcode).ConfigureAwait(false);
            else
                await AddMenuItemToOrder(product).ConfigureAwait(false);
        }
    }

    private Task ShowBarcodeNotFound(string barcode)
    {
        _logger.LogInformation("Add item by barcode - Item not found by barcode");
        return Alert.Builder
            .SetTitle(Translate.NothingFound)
            .SetMessage(string.Format(Translate.NoItemFoundByBarcode, barcode))
            .AddOkButton()
            .Show();
    }

    public Task AddMenuItemToOrder(Product product)
    {
        HapticFeedback();
        decimal? remainingAmount = _viewModel.MenuService.GetRemainingAmount(product);
        // A remaining-amount text of "STOP" blocks the addition and shows the out-of-stock alert
        // instead.
        return _viewModel.MenuService.GetRemainingAmountText(remainingAmount) == "STOP"
            ? ShowProductInOutOfStockList()
            : IncreaseAmountOrAddNewItem(product);
    }

    /// <summary>
    /// Same stock check without haptic feedback; a marked product always becomes a new order line
    /// that carries its own code.
    /// </summary>
    public Task AddMenuItemToOrder(Product product, string markingCode)
    {
        decimal? remainingAmount = _viewModel.MenuService.GetRemainingAmount(product);
        return _viewModel.MenuService.GetRemainingAmountText(remainingAmount) == "STOP"
            ? ShowProductInOutOfStockList()
            : AddProductToOrder(product, markingCode);
    }

    public Task IncreaseAmountOrAddNewItem(Product product)
    {
        // If the order already has a line for this product it is incremented; otherwise a new item
        // is added.
        ObservableOrderProduct? orderProduct = _viewModel.GetItemForProduct(product);
        return orderProduct == null
            ? AddItemToOrder(product)
            : IncreaseAmount(orderProduct);
    }

    private Task IncreaseAmount(ObservableOrderProduct orderProduct)
    {
        // A coperto counts as such only in a table order.
        bool IsCopertoIncreasing() => _viewModel is ITableOrderViewModel && _viewModel.LoginSession.Coperto.IsCoperto(orderProduct.OrderProduct.Product);

        // The amount goes up by one, e.g. 2 becomes 3.
        orderProduct.SaveAmount(orderProduct.Amount + decimal.One);
        var itemType = IsCopertoIncreasing() ? "coperto" : "item";
        TrackItemAdd(itemType, orderProduct.OrderProduct.Product);
        return Task.CompletedTask;
    }

    private Task AddItemToOrder(Product product)
    {
        // In a table order, a coperto product becomes a coperto item instead of an ordinary order
        // product.
        if (_viewModel is ITableOrderViewModel tableOrderViewModel && _viewModel.LoginSession.Coperto.IsCoperto(product))
            return AddCopertoToOrder(product, tableOrderViewModel);

        TrackItemAdd("item", product);
        return AddProductToOrder(product);
    }

    private Task AddCopertoToOrder(Product product, ITableOrderViewModel tableOrderViewModel)
    {
        var orderCoperto = new OrderCoperto(Guid.NewGuid(), product);
        var copertoItem = new ObservableOrderCoperto(tableOrderViewModel, orderCoperto);
        // With no selected section nothing is added, but the analytics event below is still sent.
        _viewModel.SelectedSection?.AddItem(copertoItem);
        TrackItemAdd("coperto", product);
        return Task.CompletedTask;
    }

    public Task AddProductToOrder(Product product, string? markingCode = null)
    {
        // The new line gets a fresh id, default modifiers, the marking code and a course before
        // the code decides whether extras are needed.
        var orderProduct = OrderProductFactory.CreateWithDefaultModifiers(Guid.NewGuid(), product, _viewModel.MenuService.Menu);
        orderProduct.MarkingCode = markingCode;
        _viewModel.SetCourseForNewProduct(orderProduct);

        // When extras are required, the modifiers page opens with a callback that adds the
        // configured product on confirmation, and the returned task is the navigation; otherwise
        // the product is added at once.
        return orderProduct.ExtrasRequired(_viewModel.MenuService.Menu)
            ? _viewModel.NavigationService.Navigate<ModifiersViewModel, ModifiersViewModel.Parameter>(new ModifiersViewModel.Parameter(orderProduct, async () => await AddProductToOrder(orderProduct).ConfigureAwait(false)))
            : AddProductToOrder(orderProduct);
    }

    public Task ShowProductInOutOfStockList() => Alert.Builder
        .SetTitle(Translate.DishInOutOfStockList)
        .SetMessage(Translate.YouCannotAddThisItem)
        .AddOkButton()
        .Show();

    private Task AddProductToOrder(OrderProduct orderProduct)
    {
        ObservableOrderProduct observableOrderProduct = _viewModel.CreateItem(orderProduct);
        _viewModel.SelectedSection?.AddItem(observableOrderProduct);
        return Task.CompletedTask;
    }

    /// <summary>
    /// Barcode additions report source "Barcode" and type "item" regardless of coperto.
    /// </summary>
    private static void TrackItemAddByBarcode(Product product) => AppAnalytics.TrackEvent(
        "item_added",
        new Dictionary<object, object>
        {
            {"item_added_source", "Barcode"},
            {"item_type", "item"},
            {"item_marked", product.IsMarked}
        });

    private void TrackItemAdd(string itemType, Product product)
    {
        AppAnalytics.TrackEvent(
            "item_added",
            new Dictionary<object, object>
            {
                {"item_added_source", Level is SearchResultsMenuLevel ? "Search" : "Menu"},
                {"item_type", itemType},
                {"item_marked", product.IsMarked}
            });

        TrackItemPosition(product);
    }

    private void TrackItemPosition(Product product)
    {
        // Positions are tracked only for additions made from search results.
        if (Level is not SearchResultsMenuLevel)
            return;

        // The index counts only products in the current level, not groups; the fourth product
        // gives index 3, which reports "between top 4 and 6".
        int index = Level.Items
            .OfType<ObservableMenuProduct>()
            .ToList()
            .FindIndex(x => x.Product == product);

        string analyticsEvent = index switch
        {
            >= 0 and < 3 => "item_added_by_top_3_search",
            >= 3 and < 6 => "item_added_by_between_top_4_and_6_search",
            >= 6 and < 9 => "item_added_by_between_top_7_and_9_search",
            >= 9 => "item_added_by_top_10_and_lower_search",
            _ => string.Empty
        };

        AppAnalytics.TrackEvent(analyticsEvent);
    }
}
