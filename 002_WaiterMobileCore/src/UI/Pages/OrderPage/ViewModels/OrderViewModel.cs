/*
 * Provides the shared state and actions of an order page: it holds one Order, turns it into a flat
 * list of sections and items through the subclass's GenerateElements, and routes remove, move,
 * print, pay and exit actions through IOrderService and navigation. Initialize goes through
 * TryInitializeOrder, which either loads the order from the navigation parameter or reuses one
 * restored from the bundle. Both paths then fetch the out-of-stock list and combo categories
 * together and hand them to InitializeOrderProperties, which sets Order and rebuilds Elements.
 * Items and the section lists are fresh snapshots filtered from Elements on each read. Actions
 * that involve the server, such as printing, moving or removing printed items, save the order
 * first.
 */
using Microsoft.Extensions.Logging;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json;
using Waiter.Mobile.Core.Application;
using Waiter.Mobile.Core.Application.MenuRepositoryManager;
using Waiter.Mobile.Core.Application.OrderRepositoryManager;
using Waiter.Mobile.Core.Infrastructure.Analytics;
using Waiter.Mobile.Core.UI.AlertDialog;
using Waiter.Mobile.Core.UI.Pages.CheckoutPayment;
using Waiter.Mobile.Core.UI.Pages.MoveItems;
using Waiter.Mobile.Core.UI.Pages.OrderActions;
using Waiter.Mobile.Core.UI.Pages.OrderPage.MenuItems.Groups;
using Waiter.Mobile.Core.UI.Pages.OrderPage.OrderContent;
using Waiter.Mobile.Core.UI.Pages.OrderPage.OrderItems;
using Waiter.Mobile.Core.UI.Pages.OrderPage.OrderSections;
using Waiter.Mobile.Core.UI.Pages.OrderPage.PageElements.ActionMode;
using Waiter.Mobile.Core.UI.Pages.OrderPage.PageElements.Menu;
using Waiter.Mobile.Core.UI.Pages.OrderPage.PageElements.Search;
using Waiter.Mobile.Core.UI.Pages.OrderPage.TableService;
using Waiter.Mobile.Core.UI.Pages.OrderPage.TableService.TableServiceOrderSections;
using Waiter.Mobile.Core.UI.Pages.OrderTypes;
using Waiter.Mobile.Core.UI.Pages.RemoveItems;
using Waiter.Mobile.Core.UI.Pages.ScanMarkingCodePage;
using Waiter.Mobile.Core.UI.SeedWork.ViewModels;
using Waiter.Shared;
using Waiter.Shared.Domain;
using Waiter.Shared.Domain.ComboAggregate;
using Waiter.Shared.Domain.MenuAggregate;
using Waiter.Shared.Domain.OrderAggregate;
using Waiter.Shared.Domain.OrderPaymentAggregate;
using Waiter.Shared.Enums;
using Waiter.Shared.Network.DTO.OrderCreation;
using Waiter.Shared.Resources;

namespace Waiter.Mobile.Core.UI.Pages.OrderPage.ViewModels;

/// <summary>
/// T is the navigation parameter type; each subclass turns it into an Order in InitializeOrder(T)
/// and supplies the layout of sections and items.
/// </summary>
public abstract class OrderViewModel<T> : ViewModel<T>, IOrderViewModel
{
    /// <summary>
    /// Starts true, so the first build shows served items; the private setter of
    /// IsServedItemsVisible rebuilds Elements on each change.
    /// </summary>
    [SuppressMessage("ReSharper", "NotAccessedField.Local")]
    private bool _isServedItemsVisible = true;

    /// <summary>
    /// Created on first use of Logger through the subclass's GetLogger.
    /// </summary>
    private ILogger? _logger;

    /// <summary>
    /// Set to true only after Initialize finishes without an exception.
    /// </summary>
    private bool _pageInitialized;

    /// <summary>
    /// Stays null until an order is loaded or restored; Order throws while it is null, and
    /// SafeOrder returns it as is.
    /// </summary>
    private Order? _order;
    /// <summary>
    /// Starts empty on first read and is later replaced as a whole by InitializeElements.
    /// </summary>
    private OrderItemsObservableCollection? _elements;

    /// <summary>
    /// Each command is created on first access and then reused, so its can-execute rules are fixed
    /// at that point.
    /// </summary>
    private MvxAsyncCommand? _openActionsCommand;
    private MvxAsyncCommand? _exitFromOrderCommand;
    private MvxAsyncCommand<ICollectionElement>? _elementClickCommand;
    private MvxAsyncCommand? _openPaymentPageCommand;
    private MvxAsyncCommand<ICollectionElement>? _elementLongClickCommand;
    private MvxCommand? _showHideServedItemsCommand;

    /// <summary>
    /// No order exists yet at this point, so nothing here may read Order or TableSection. Menu and
    /// Search are each given this view model.
    /// </summary>
    public OrderViewModel(ICourseHandler courseHandler, ILoginSession loginSession, IMenuService menuService, IOrderService orderService)
    {
        CourseHandler = courseHandler;
        OrderService = orderService;
        MenuService = menuService;
        LoginSession = loginSession;
        ItemSourcePreferences = new ItemSourcePreferences();
        Menu = new ObservableMenu(loginSession, menuService, this);
        Search = new ObservableSearch(this, loginSession, menuService);
    }

    protected ILogger Logger => _logger ??= GetLogger();
    public IObservableMenu Menu { get; }
    public ObservableSearch Search { get; }
    /// <summary>
    /// Builds a new list on each read, filtered from Elements in element order. Callers can
    /// enumerate it while Elements changes, but each call allocates.
    /// </summary>
    public IReadOnlyList<IObservableItem> Items => new List<IObservableItem>(Elements.OfType<IObservableItem>());

    public abstract IObservableActionMode ActionMode { get; }

    /// <summary>
    /// Like Items, each of these lists is a fresh snapshot of Elements filtered by type.
    /// </summary>
    public IReadOnlyList<ObservableGuestSection> GuestSections => new List<ObservableGuestSection>(Elements.OfType<ObservableGuestSection>());
    public IReadOnlyList<ObservableCourseSection> CourseSections => new List<ObservableCourseSection>(Elements.OfType<ObservableCourseSection>());
    public IReadOnlyList<IVisibleObservableSection> VisibleSections => new List<IVisibleObservableSection>(Elements.OfType<IVisibleObservableSection>());
    public IReadOnlyList<IObservableSection> AllSections => new List<IObservableSection>(Elements.OfType<IObservableSection>());

    public abstract IVisibleObservableSection? SelectedSection { get; }

    public OrderItemsObservableCollection Elements
    {
        get => _elements ??= new OrderItemsObservableCollection();
        set => SetProperty(ref _elements, value);
    }

    public IMenuService MenuService { get; }
    /// <summary>
    /// Returns Guid.Empty while no order is set, rather than throwing as Order does.
    /// </summary>
    public Guid OrderId => SafeOrder?.Id ?? Guid.Empty;

    public Order Order
    {
        // Throws until an order is assigned; use SafeOrder or IsOrderInitialized to check first.
        get => _order ?? throw new Exception("Order is not initialized.");
        set
        {
            // The field must be set before the next line, because TableSection reads Order.
            _order = value;
            // The courses follow the hall of the order's tables (TableSection).
            CourseHandler.KitchenCoursesEnabled = TableSection.KitchenCoursesEnabled;
            // The tasks returned here are not awaited, so the setter stays synchronous.
            // RaiseAllPropertiesChanged then refreshes computed bindings such as Title and
            // GuestBillPrinted.
            RaisePropertyChanged(nameof(CourseHandler)).ConfigureAwait(false);
            RaisePropertyChanged(nameof(IsOrderInitialized)).ConfigureAwait(false);
            RaiseAllPropertiesChanged();
        }
    }

    public Order? SafeOrder => _order;

    public bool IsOrderInitialized => SafeOrder != null;

    public abstract bool IsOrderEmpty { get; }

    /// <summary>
    /// Assigned from the view; while it is unset, AddElement and AddElementToEnd only change the
    /// collection.
    /// </summary>
    public Action<ICollectionElement> ScrollToElement { get; set; }

    public bool GuestLinkedIconVisibility => SafeOrder?.Client != null;

    public bool PageInitialized
    {
        get => _pageInitialized;
        set => SetProperty(ref _pageInitialized, value);
    }

    public string Title => SafeOrder?.Alias ?? string.Empty;

    public ItemSourcePreferences ItemSourcePreferences { get; }

    /// <summary>
    /// False while there is no order, because a null status never equals GuestBillPrinted.
    /// </summary>
    public bool GuestBillPrinted => SafeOrder?.Status == OrderStatusInternal.GuestBillPrinted;

    public abstract IReadOnlyList<Course> Courses { get; }
    public ICourseHandler CourseHandler { get; }
    /// <summary>
    /// The hall of the order's tables; an order on no hall's tables (a fast-food order) gets an
    /// empty hall of its own. It reads Order, so it must not be used before an order is set.
    /// </summary>
    public Section TableSection => LoginSession.Sections.FirstOrDefault(s => s.Tables.Any(t => Order.Tables?.Any(orderTable => orderTable.Id == t.Id) == true))
        ?? new Section(Guid.Empty, string.Empty, []);
    public IOrderService OrderService { get; }
    public ILoginSession LoginSession { get; }
    public string PaymentButtonTitle => Translate.payment;
    public bool IsNewItemViewVisible => IsOrderInitialized && !GuestBillPrinted;

    public bool IsServedItemsVisible
    {
        get => _isServedItemsVisible;
        // Stores the flag and then rebuilds Elements at once, so InitializeElements sees the new
        // value.
        private set
        {
            SetProperty(ref _isServedItemsVisible, value);
            InitializeElements();
        }
    }

    /// <summary>
    /// True only when at least one item has status None and the configuration asks for printing on
    /// exit; with no items it is false.
    /// </summary>
    public bool NeedPrintItemsOnExit => Items.Any(x => x.Status == OrderItemStatusInternal.None) && LoginSession.Configuration.ServicePrintOnOrderExit;
    /// <summary>
    /// Taps and long taps are blocked once the guest bill is printed.
    /// </summary>
    public MvxAsyncCommand<ICollectionElement> ElementClickCommand => _elementClickCommand ??= new MvxAsyncCommand<ICollectionElement>(x => x.OnClick(), _ => !GuestBillPrinted);
    public MvxAsyncCommand<ICollectionElement> ElementLongClickCommand => _elementLongClickCommand ??= new MvxAsyncCommand<ICollectionElement>(x => x.OnLongClick(), _ => !GuestBillPrinted);
    public MvxAsyncCommand OpenActionsCommand => _openActionsCommand ??= new MvxAsyncCommand(OpenActions);
    /// <summary>
    /// Exit cannot run while the progress indicator is shown.
    /// </summary>
    public MvxAsyncCommand ExitFromOrderCommand => _exitFromOrderCommand ??= new MvxAsyncCommand(ExitFromOrder, () => !IsProgressVisible);
    public MvxAsyncCommand StartPaymentCommand => _openPaymentPageCommand ??= new MvxAsyncCommand(StartPayment);
    public IMvxCommand ShowHideServedItemsCommand => _showHideServedItemsCommand ??= new MvxCommand(ShowHideServedItems);
    public abstract bool HasSameCourse(OrderProduct product);
    public abstract void SetCourseForNewProduct(OrderProduct productInOrder);

    public abstract void DefineActiveSectionAfterDeletingSection(int deletedGuestIndex);

    public abstract void RemoveItemFromCollection(IObservableItem item);

    /// <summary>
    /// The progress indicator is hidden first so it does not stay under the alert.
    /// </summary>
    public Task<Alert.Choice> HideProgressShowAlert(Exception e)
    {
        HideProgress();
        return Alert.Builder.FromException(e).Show();
    }

    /// <summary>
    /// Pops the whole navigation stack to the root page, not just this page.
    /// </summary>
    protected Task JustClose()
    {
        Logger.LogInformation("Close the order page and return to the root page.");
        return NavigationService.ChangePresentation(new MvxPopToRootPresentationHint());
    }

    public Task SaveOrderWithProgress()
    {
        return DoWithProgress(OrderService.Save);
    }

    /// <summary>
    /// The choices are used by the retry loops: Positive repeats the step, Negative closes without
    /// saving, and Cancel keeps the user on the page.
    /// </summary>
    public Task<Alert.Choice> HideProgressShowNotSavedAlert(Exception exception)
    {
        HideProgress();
        return Alert.Builder
            .SetTitle(Translate.order_was_not_saved)
            .SetMessage(exception)
            .AddPositiveButton(Translate.repeat)
            .AddDestructiveNegativeButton(Translate.exit_without_saving)
            .AddCancelButton()
            .Show();
    }

    public void DeselectSections()
    {
        foreach (var section in VisibleSections)
        {
            section.IsSelected = false;
        }
    }

    /// <summary>
    /// The index must be within 0 and Elements.Count. The view is asked to scroll to the new
    /// element if a handler is set.
    /// </summary>
    public void AddElement(ICollectionElement element, int index)
    {
        Elements.Insert(index, element);
        ScrollToElement?.Invoke(element);
    }

    public void AddElementToEnd(ICollectionElement element)
    {
        Elements.Add(element);
        ScrollToElement?.Invoke(element);
    }

    /// <summary>
    /// Deleted products are ignored. With no products the result is true. For example, if a live
    /// product holds code X, X is not unique; once that product is deleted, it is.
    /// </summary>
    public bool IsUniqueMarkingCode(string markingCode)
    {
        return Items.OfType<ObservableOrderProduct>()
            .All(x => x.Deleted || x.OrderProduct.MarkingCode != markingCode);
    }

    /// <summary>
    /// Saving first means the server prints the guest bill from the current local order. The page
    /// closes on success. The progress indicator is hidden even on failure, and the exception goes
    /// to the caller.
    /// </summary>
    public async Task PrintGuestBillForGuest(Guid guestId)
    {
        try
        {
            ShowProgress();
            await OrderService.Save().ConfigureAwait(false);
            await OrderService.PrintGuestBillForGuest(Order.Id, guestId).ConfigureAwait(false);
            await JustClose().ConfigureAwait(false);
        }
        finally
        {
            HideProgress();
        }
    }

    /// <summary>
    /// Adds the order as JSON only when one is set, so a bundle saved before loading has no order
    /// key.
    /// </summary>
    protected override void SaveStateToBundle(IMvxBundle bundle)
    {
        Logger.LogInformation("Save state to bundle.");
        base.SaveStateToBundle(bundle);
        if (IsOrderInitialized)
        {
            bundle.Data.Add(nameof(Order), JsonSerializer.Serialize(Order, Arbus.Network.GlobalJsonSerializerOptions.Options));
        }
    }

    /// <summary>
    /// The restored order goes through the Order setter, so CourseHandler and bindings update.
    /// Initialize then sees IsOrderInitialized and skips loading from the parameter.
    /// </summary>
    protected override void ReloadFromBundle(IMvxBundle state)
    {
        Logger.LogInformation("Restore state from bundle.");
        base.ReloadFromBundle(state);
        if (state.Data.TryGetValue(nameof(Order), out var savedOrder))
        {
            Order = JsonSerializer.Deserialize<Order>(savedOrder, Arbus.Network.GlobalJsonSerializerOptions.Options)!;
        }
    }

    /// <summary>
    /// Sealed so that subclasses take part only through InitializeOrder(T). On any failure the
    /// error is shown and the page is closed, and PageInitialized stays false.
    /// </summary>
    public sealed override async Task Initialize()
    {
        try
        {
            Logger.LogInformation("Initialize Page.");
            await TryInitializeOrder().ConfigureAwait(false);
            PageInitialized = true;
        }
        catch (Exception e)
        {
            Logger.LogError(e, "Failed to Initialize Page.");
            await Alert.Builder.FromException(e).Show().ConfigureAwait(false);
            await NavigationService.Close(this).ConfigureAwait(false);
        }
    }

    private async Task TryInitializeOrder()
    {
        if (!IsOrderInitialized)
        {
            await DoWithProgress(InitializeOrder).ConfigureAwait(false);
        }
        else
        {
            // A restored order is not fetched again; only its combo categories and the
            // out-of-stock list are reloaded.
            var comboCategories = await LoadOrderExtensions(Order.Id).ConfigureAwait(false);
            InitializeOrderProperties(Order, comboCategories);
        }
    }

    /// <summary>
    /// Gets the order from the subclass, then loads its extensions by the new order's Id, then
    /// builds the page.
    /// </summary>
    private async Task InitializeOrder()
    {
        Logger.LogInformation("Initializing order {@NavigationParameter}", NavigationParameter);
        var order = await InitializeOrder(NavigationParameter).ConfigureAwait(false);
        var comboCategories = await LoadOrderExtensions(order.Id).ConfigureAwait(false);
        InitializeOrderProperties(order, comboCategories);
    }

    public abstract Task<Order> InitializeOrder(T parameter);

    /// <summary>
    /// Does nothing while no order is set.
    /// </summary>
    public Task TryReloadOrder()
    {
        return IsOrderInitialized ? ReloadOrder(Order.Id) : Task.CompletedTask;
    }

    public async Task ReloadOrder(Guid orderId)
    {
        Logger.LogInformation("Reloading order {Id}", orderId);
        // Both requests start before either is awaited, so they run in parallel. If either fails,
        // WhenAll throws and the page properties stay as they were. Reading Result afterwards does
        // not block.
        var gettingOrder = GetOrder(orderId);
        var gettingOrderExtensions = LoadOrderExtensions(orderId);
        await Task.WhenAll(gettingOrder, gettingOrderExtensions).ConfigureAwait(false);
        InitializeOrderProperties(gettingOrder.Result, gettingOrderExtensions.Result);
        Logger.LogInformation("Order {Id} reloaded.", orderId);
    }

    /// <summary>
    /// Order must be set first, because TableSection and the combo filter depend on it. The search
    /// query is cleared. ComboRoot is replaced only when the filter returns categories; otherwise
    /// the previous ComboRoot stays.
    /// </summary>
    public virtual void InitializeOrderProperties(Order order, IReadOnlyList<ComboCategory> comboCategories)
    {
        Order = order;
        Search.ClearQuery();
        var tableServiceCategories = GetComboCategories(comboCategories, TableSection);
        if (tableServiceCategories != null)
        {
            Menu.ComboRoot = new ObservableMenuComboRootGroup(tableServiceCategories);
        }

        Menu.UpdateTabs();
        InitializeElements();
    }

    /// <summary>
    /// The subclass builds the elements, served items are filtered out if hidden, and assigning a
    /// new collection through the Elements setter raises the change.
    /// </summary>
    protected virtual void InitializeElements()
    {
        var elements = GenerateElements();
        if (!IsServedItemsVisible) elements = HideServedItems(elements);
        Elements = new OrderItemsObservableCollection(elements);
    }

    public async void StartOrderTakingIfNeeded()
    {
        // Order taking starts only when no guest bill is printed and the page has no items.
        if (NeedToStartOrderTaking())
        {
            await StartOrderTaking().ConfigureAwait(false);
        }
    }

    protected virtual bool NeedToStartOrderTaking()
    {
        return !GuestBillPrinted && !Items.Any();
    }

    private async Task StartOrderTaking()
    {
        // Waits a fixed 500 ms first. The user's default new-item source then decides between
        // opening the menu and starting the search.
        await WaitBeforeOrderTaking().ConfigureAwait(false);
        var newItemSource = ItemSourcePreferences.GetDefaultNewItemSource();
        Logger.LogInformation("Start order taking. Default new item source is {Source}.", newItemSource);
        if (newItemSource == NewItemSource.Menu)
        {
            Menu.Show();
        }
        else
        {
            Search.Start();
        }
    }

    private Task OpenActions()
    {
        AppAnalytics.TrackEvent("open_order_actions");
        Logger.LogInformation("Open actions");
        // The keyboard is hidden before this view model is passed to the actions page.
        Search.HideKeyboard();
        return NavigationService.Navigate<OrderActionsViewModel, IOrderViewModel>(this);
    }

    /// <summary>
    /// Assumes a guest's items directly follow the guest section. For example, a guest section at
    /// index 4 with 3 items removes indices 4 to 7. After the domain guest is deleted, the
    /// remaining guest sections refresh, and the subclass picks the active section using the old
    /// index.
    /// </summary>
    public void DeleteGuestFromCollection(ObservableGuestSection observableGuest, int guestItemsCount)
    {
        var observableGuestIndex = Elements.IndexOf(observableGuest);
        var itemsCount = guestItemsCount + 1;
        Elements.RemoveRange(observableGuestIndex, itemsCount);

        OrderService.DeleteGuest(Order, observableGuest.DomainGuest);
        AppAnalytics.TrackEvent("guest_deleted");
        foreach (var guestSection in GuestSections)
        {
            guestSection.RaiseAllPropertiesChanged();
        }

        DefineActiveSectionAfterDeletingSection(observableGuestIndex);
    }

    public Task RemoveItems(IReadOnlyList<IObservableItem> items)
    {
        Logger.LogInformation("Remove {Count} items.", items.Count);
        // One printed item sends the whole list down the printed path, which needs
        // RemovePrintedItems. For example, with 3 items of which 1 is printed, the printed path is
        // taken.
        if (items.Any(x => x.IsPrinted))
        {
            return RemovePrintedItemsIfAllowed(items);
        }
        else
        {
            return RemoveUnprintedItemsIfAllowed(items);
        }
    }

    public Task RemoveUnprintedItemsIfAllowed(IReadOnlyList<IObservableItem> items)
    {
        // Unprinted items are removed locally at once, without saving or a progress indicator.
        if (LoginSession.UserHasPermission(Shared.Domain.Users.UserPermission.RemoveUnprintedItems))
        {
            RemoveNotPrintedItems(items);
            return Task.CompletedTask;
        }

        return AlertRemovalProhibited(Translate.YouDoNotHavePermissionToRemoveUnprintedItems);
    }

    public Task RemovePrintedItemsIfAllowed(IReadOnlyList<IObservableItem> items)
    {
        return LoginSession.User.HasPermission(Shared.Domain.Users.UserPermission.RemovePrintedItems)
            ? StartPrintedItemsRemoval(items)
            : AlertRemovalProhibited(Translate.YouDoNotHavePermissionToRemovePrintedItems);
    }

    /// <summary>
    /// The order is saved and reloaded before the removal page opens, so that page works against
    /// the server's current order by Id. It still receives the items captured before the reload.
    /// </summary>
    private async Task StartPrintedItemsRemoval(IReadOnlyList<IObservableItem> items)
    {
        try
        {
            // Any failure in saving, reloading or navigating lands in the catch below.
            await DoWithProgress(async () =>
            {
                await SaveOrderWithProgress().ConfigureAwait(false);
                await TryReloadOrder().ConfigureAwait(false);
            });
            var parameter = new RemoveItemsAmountViewModel.Parameter(Order.Id, items);
            await NavigationService.Navigate<RemoveItemsAmountViewModel, RemoveItemsAmountViewModel.Parameter>(parameter).ConfigureAwait(false);
        }
        catch (Exception e)
        {
            // The user stays on the page and is shown the failure.
            Logger.LogError(e, nameof(StartPrintedItemsRemoval));
            await HideProgressShowAlert(e).ConfigureAwait(false);
        }
    }

    public Task AlertRemovalProhibited(string message)
    {
        return Alert.Builder
            .SetTitle(Translate.RemovalProhibited)
            .SetMessage(message)
            .AddOkButton()
            .Show();
    }

    /// <summary>
    /// Sections are looked up while the items are still in Elements; the items are then removed
    /// from the view and from the domain order. Nothing is saved here. Combos are deleted by
    /// DeleteOrderCombo and other items by DeleteUnprintedItem.
    /// </summary>
    public void RemoveNotPrintedItems(IReadOnlyList<IObservableItem> items)
    {
        foreach (var section in items.Select(SectionWithDish))
        {
            UpdateGuestAfterRemovingItems(items, section);
        }

        Elements.RemoveItems(items);
        foreach (var item in items)
        {
            if (item is ObservableOrderCombo)
            {
                OrderService.DeleteOrderCombo(Order, item.Id);
            }
            else
            {
                OrderService.DeleteUnprintedItem(Order, item.Id);
            }
        }

        AppAnalytics.TrackEvent("items_deleted", "printed", false);
    }

    /// <summary>
    /// Only guest sections hold a domain item list to prune. When several removed items share a
    /// guest, the removal repeats harmlessly.
    /// </summary>
    private static void UpdateGuestAfterRemovingItems(IReadOnlyList<IObservableItem> items, IObservableSection section)
    {
        if (section is ObservableGuestSection observableGuestSection)
        {
            observableGuestSection.DomainGuest.Items.RemoveAll(x => items.Select(c => c.Id).Contains(x.Id));
            observableGuestSection.RaiseAllPropertiesChanged();
        }
    }

    public async Task ExitFromOrder()
    {
        Logger.LogInformation("Exit from order.");
        AppAnalytics.TrackEvent("exit_order");
        // Only an order whose status is Created goes through saving or printing; any other order
        // just closes.
        if (IsOrderInitialized && OrderCreatedOrChanged())
        {
            await ExitFromOrder(Order).ConfigureAwait(false);
        }
        else
        {
            await JustClose().ConfigureAwait(false);
        }
    }

    private bool OrderCreatedOrChanged()
    {
        return Order.Status == OrderStatusInternal.Created;
    }

    /// <summary>
    /// Loops until a step succeeds or the user gives up. On failure, Positive retries the whole
    /// step, Negative closes without saving, and Cancel stays on the page. On the print path,
    /// PrintNotPrintedItems decides whether to close or reload.
    /// </summary>
    protected virtual async Task ExitFromOrder(Order order)
    {
        while (true)
        {
            try
            {
                if (NeedPrintItemsOnExit)
                {
                    await PrintNotPrintedItemsWithOrderTypeIfRequired(Items).ConfigureAwait(false);
                    AppAnalytics.TrackEvent("order_printed",
                    new Dictionary<object, object>
                    {
                            { "menu_opened", Menu.IsVisible },
                            { "need_print_items_on_exit", true }
                    });
                }
                else
                {
                    await SaveOrderWithProgress().ConfigureAwait(false);
                    await JustClose().ConfigureAwait(false);
                }

                break;
            }
            catch (Exception e)
            {
                Logger.LogError(e, "Failed to exit from order.");
                var repeat = await HideProgressShowNotSavedAlert(e).ConfigureAwait(false);
                if (repeat != Alert.Choice.Positive)
                {
                    if (repeat == Alert.Choice.Negative)
                    {
                        await JustClose().ConfigureAwait(false);
                    }

                    break;
                }
            }
        }
    }

    /// <summary>
    /// Saves and then reloads, so the page shows the server's view of the order.
    /// </summary>
    protected async Task UpdateOrder()
    {
        await SaveOrderWithProgress().ConfigureAwait(false);
        await TryReloadOrder().ConfigureAwait(false);
    }

    public void DeselectAllItems()
    {
        foreach (var item in Items)
        {
            item.IsSelected = false;
        }
    }

    /// <summary>
    /// The item ids are taken before saving. The move page gets this view model along with the ids.
    /// </summary>
    public async Task MoveItems(IReadOnlyList<IObservableItem> items)
    {
        var itemsIds = items.Select(x => x.Id).ToList();

        await SaveOrderWithProgress().ConfigureAwait(false);
        var parameter = new MoveOrderItemsViewModel.Parameter(Order.Id, itemsIds, this);
        await NavigationService.Navigate<MoveOrderItemsViewModel, MoveOrderItemsViewModel.Parameter>(parameter).ConfigureAwait(false);
    }

    /// <summary>
    /// When an order type is required but missing, the order types page opens with a callback. The
    /// returned task then completes after navigation, and printing happens later in
    /// SaveOrderTypeAndPrint.
    /// </summary>
    public Task PrintNotPrintedItemsWithOrderTypeIfRequired(IReadOnlyList<IObservableItem> items)
    {
        return LoginSession.Configuration.OrderTypeRequirement == OrderTypeRequirement.Required && Order.OrderType == null
            ? NavigationService.Navigate<OrderTypesViewModel, OrderTypesViewModel.Parameter>(new OrderTypesViewModel.Parameter(orderType => SaveOrderTypeAndPrint(orderType, items), default))
            : PrintNotPrintedItems(items);
    }

    /// <summary>
    /// Runs as the callback of the order types page. It uses the same retry choices as
    /// ExitFromOrder: retry, close without saving, or stay.
    /// </summary>
    public async void SaveOrderTypeAndPrint(OrderType orderType, IReadOnlyList<IObservableItem> items)
    {
        while (true)
        {
            try
            {
                await OrderService.ChangeOrderType(Order, orderType).ConfigureAwait(false);
                await PrintNotPrintedItems(items).ConfigureAwait(false);
                break;
            }
            catch (Exception e)
            {
                Logger.LogError(e, "Failed to exit from order.");
                var repeat = await HideProgressShowNotSavedAlert(e).ConfigureAwait(false);
                if (repeat != Alert.Choice.Positive)
                {
                    if (repeat == Alert.Choice.Negative)
                    {
                        await JustClose().ConfigureAwait(false);
                    }

                    break;
                }
            }
        }
    }

    /// <summary>
    /// The ids are worked out before saving. After printing, the page reloads the order or returns
    /// to the root, depending on DoNotLeaveOrderAfterPrinting.
    /// </summary>
    public async Task PrintNotPrintedItems(IReadOnlyList<IObservableItem> items)
    {
        var itemsIdForPrint = GetItemsToPrint(items);

        await SaveOrderWithProgress().ConfigureAwait(false);
        await DoWithProgress(OrderService.PrintNotPrintedItems(Order.Id, itemsIdForPrint)).ConfigureAwait(false);

        if (LoginSession.Configuration.DoNotLeaveOrderAfterPrinting)
        {
            await TryReloadOrder().ConfigureAwait(false);
        }
        else
        {
            await JustClose().ConfigureAwait(false);
        }
    }

    /// <summary>
    /// Combos are sent as their components, not by their own id. For example, unprinted P1, printed
    /// P2 and an unprinted combo with components X and Y give [P1, X, Y].
    /// </summary>
    private static List<Guid> GetItemsToPrint(IReadOnlyList<IObservableItem> items)
    {
        var itemsWithoutPrinted = items.Where(x => !x.IsPrinted).ToList();

        var combos = itemsWithoutPrinted.OfType<ObservableOrderCombo>().ToList();
        var itemsIdForPrint = itemsWithoutPrinted.Except(combos).Select(x => x.Id).ToList();

        itemsIdForPrint.AddRange(combos.SelectMany(x => x.OrderCombo.Skeleton).Select(x => x.Value.Id));
        return itemsIdForPrint;
    }

    public Task<Order> GetOrder(Guid id)
    {
        return OrderService.GetOrder(id);
    }

    public Task<Order> GetOrderByClientCard(string card)
    {
        return OrderService.GetOrderByClientCard(card);
    }

    public abstract ObservableOrderProduct CreateItem(OrderProduct orderProduct);
    public abstract ObservableOrderCombo CreateItem(OrderCombo orderCombo);

    public abstract IReadOnlyCollection<ICollectionElement> GenerateElements();

    public Task<Order> CreateOrder(OrderDto order)
    {
        return OrderService.CreateOrder(order);
    }

    /// <summary>
    /// Both loads run together, and only the combo categories are returned. A failure in the
    /// out-of-stock update fails the whole call.
    /// </summary>
    public async Task<IReadOnlyList<ComboCategory>> LoadOrderExtensions(Guid orderId)
    {
        var updatingOutOfStockList = UpdateOutOfStockList();
        var gettingComboCategories = GetComboCategories(orderId);
        await Task.WhenAll(updatingOutOfStockList, gettingComboCategories).ConfigureAwait(false);
        return gettingComboCategories.Result;
    }

    public Task UpdateOutOfStockList()
    {
        return MenuService.UpdateOutOfStockList();
    }

    /// <summary>
    /// A failure is logged and gives an empty list, so the page still opens, just without combos.
    /// </summary>
    public async Task<IReadOnlyList<ComboCategory>> GetComboCategories(Guid orderId)
    {
        try
        {
            return await OrderService.GetComboCategories(orderId).ConfigureAwait(false);
        }
        catch (Exception e)
        {
            Logger.LogError(e, "Failed to get combo categories.");
            return Array.Empty<ComboCategory>();
        }
    }

    /// <summary>
    /// Keeps categories that have at least one combo whose products are all in the menu and the
    /// section, each with only those combos, as copies made with 'with'. For example, A{c1 ok, c2
    /// not} and B{c3 not} give [A{c1}]. With no matches it returns null, not an empty list.
    /// </summary>
    public IReadOnlyList<ComboCategory>? GetComboCategories(IReadOnlyList<ComboCategory> comboCategories, Section section)
    {
        var filteredCategories = new List<ComboCategory>();
        foreach (var category in comboCategories.Where(x => x.Combos.Any(y => y.AllProductsAreInMenuAndInSection(MenuService.Menu, section))))
        {
            var allowedCombos = category.Combos.Where(x => x.AllProductsAreInMenuAndInSection(MenuService.Menu, section)).ToList();
            filteredCategories.Add(category with { Combos = allowedCombos });
        }

        return filteredCategories.Count > 0 ? filteredCategories : null;
    }

    public Task ShowCommentsAreNotAllowed(Section section)
    {
        return Alert.Builder
            .SetTitle(Translate.information)
            .SetMessage(string.Format(Translate.CommentForSectionAreNotEnabled, section.Name))
            .AddPositiveButton(Translate.close)
            .Show();
    }

    /// <summary>
    /// Finds an existing line that a new tap on the product can add to. It matches only a plain,
    /// unprinted line: no modifiers, comment or size, the same course, and in the current section.
    /// Marked products never match.
    /// </summary>
    public ObservableOrderProduct? GetItemForProduct(Product product)
    {
        return Items
            .OfType<ObservableOrderProduct>()
            .FirstOrDefault(item => item.OrderProduct != null
                                    && !item.IsPrinted
                                    && !product.IsMarked
                                    && item.OrderProduct.Product.Id == product.Id
                                    && item.OrderProduct.Modifiers.Count == 0
                                    && string.IsNullOrEmpty(item.Comment)
                                    && item.OrderProduct.Size == null
                                    && HasSameCourse(item.OrderProduct)
                                    && SectionContainsDish(item));
    }

    public abstract bool SectionContainsDish(IObservableSection section, IObservableItem item);

    public abstract IReadOnlyList<IObservableItem> ItemsForSection(IObservableSection section);

    public abstract bool SectionContainsDish(IObservableItem item);

    public abstract IObservableSection? SectionWithDish(IObservableItem item);

    /// <summary>
    /// Marked items without a code are offered for scanning first; that page goes on to the payment.
    /// </summary>
    private Task StartPayment() => Order.HasUnscannedMarkingItems()
        ? NavigationService.Navigate<ScanMarkingCodeViewModel, ScanMarkingCodeViewModel.Parameter>(new(Order, PayOrSplit))
        : PayOrSplit();

    /// <summary>
    /// The split requirement comes from the server. Any failure in fetching it or in the steps that
    /// follow is shown as an alert, and the user stays on the page.
    /// </summary>
    private async Task PayOrSplit()
    {
        try
        {
            var splitRequirement = await OrderService.GetOrderSplitRequirement(Order.Id).ConfigureAwait(false);
            await HandleSplitRequirement(splitRequirement).ConfigureAwait(false);
        }
        catch (Exception ex)
        {
            Logger.LogError(ex, "An error has occurred in StartPayment.");
            await Alert.Builder.FromException(ex).Show().ConfigureAwait(false);
        }
    }

    private Task HandleSplitRequirement(OrderSplitRequirement splitRequirement)
    {
        // With Allow, the service gets both split and pay callbacks. With Require, it gets only
        // the split callback. Any other value opens payment directly.
        return splitRequirement switch
        {
            OrderSplitRequirement.Allow => OrderService.HandleOrderSplitAllowed(SplitAndPopToRoot, OpenOrderPayment),
            OrderSplitRequirement.Require => OrderService.HandleOrderSplitRequired(SplitAndPopToRoot),
            _ => OpenOrderPayment()
        };
    }

    private async Task OpenOrderPayment()
    {
        // The order is fetched again, so the payment page gets the server's copy rather than the
        // local one.
        var order = await OrderService.GetOrder(Order.Id).ConfigureAwait(false);

        AppAnalytics.TrackEvent("open_payment");

        await NavigationService.Navigate<OrderPaymentViewModel, Order>(order).ConfigureAwait(false);
    }

    private async Task SplitAndPopToRoot()
    {
        // After a split, the user returns to the root page instead of staying on this order.
        await OrderService.SplitOrder(Order.Id).ConfigureAwait(false);
        await NavigationService.ChangePresentation(new MvxPopToRootPresentationHint()).ConfigureAwait(false);
    }

    protected abstract ILogger GetLogger();

    private void ShowHideServedItems()
    {
        // The setter rebuilds Elements, and the analytics event names the new state.
        IsServedItemsVisible = !IsServedItemsVisible;
        AppAnalytics.TrackEvent(IsServedItemsVisible ? "show_served_items" : "hide_served_items");
    }

    private static IReadOnlyCollection<ICollectionElement> HideServedItems(IReadOnlyCollection<ICollectionElement> elements)
    {
        // Hides deleted products and products whose status is GuestBillPrinted. Combos and
        // sections are always kept.
        return elements
            .Where(x => x is not ObservableOrderProduct { Deleted: true }
                        && x is not ObservableOrderProduct { Status: OrderItemStatusInternal.GuestBillPrinted }
            )
            .ToList();
    }

    /// <summary>
    /// A fixed 500 ms pause.
    /// </summary>
    internal static Task WaitBeforeOrderTaking()
    {
        return Task.Delay(500);
    }
}
