/*
 * The orders page keeps the orders last fetched in _orders and rebuilds the bound Orders
 * collection from them in ShowOrders. That rebuild applies the waiter filter, the hall filter and
 * the sorting. Refresh runs each time the view appears and after the halls change: it fetches the
 * orders, shows them, then refreshes the tables page with the same orders and halls. Switching the
 * filter or the sorting only reruns ShowOrders on orders already loaded, while changing the halls
 * goes back to the server.
 */
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Waiter.Mobile.Core.Application.Commands;
using Waiter.Mobile.Core.Infrastructure.Analytics;
using Waiter.Mobile.Core.Infrastructure.Extensions;
using Waiter.Mobile.Core.Infrastructure.Network.Plugin;
using Waiter.Mobile.Core.Infrastructure.Repositories;
using Waiter.Mobile.Core.UI.Pages.OrderPage.FastFood.ViewModels;
using Waiter.Mobile.Core.UI.Pages.OrderPage.TableService.ViewModels;
using Waiter.Mobile.Core.UI.Pages.OrdersPage.Sorters;
using Waiter.Mobile.Core.UI.Pages.OrdersSort;
using Waiter.Mobile.Core.UI.Pages.OutOfStockListPage;
using Waiter.Mobile.Core.UI.Pages.QuickOrderActions;
using Waiter.Mobile.Core.UI.Pages.SectionsFilter;
using Waiter.Mobile.Core.UI.Pages.Tables;
using Waiter.Mobile.Core.UI.SeedWork.ViewModels;
using Waiter.Shared.Domain;
using Waiter.Shared.Domain.OrderAggregate;
using Waiter.Shared.Network.DTO.OrderCreation;

namespace Waiter.Mobile.Core.UI.Pages.OrdersPage;

/// <summary>
/// The restaurant's open orders, loaded from the server each time the page appears: the waiter's own or all of
/// them, of the chosen halls, in the chosen order.
/// </summary>
public class OrdersViewModel : ViewModel<object?>, IOrdersViewModel
{
    /// <summary>
    /// The last server result; ShowOrders filters and sorts this list without fetching again.
    /// </summary>
    private IReadOnlyList<Order> _orders = [];
    /// <summary>
    /// Null until a hall choice is made; Sections then falls back to the login's halls.
    /// </summary>
    private IReadOnlyList<Section>? _sections;
    /// <summary>
    /// The list starts sorted by order number, ascending.
    /// </summary>
    private ISorting _sorting = new SortByOrderNumber(SortOrder.Ascending);
    /// <summary>
    /// The default value, MyOrders, shows only the waiter's own orders at first.
    /// </summary>
    private FilterType _filter;

    public OrdersViewModel(OrdersViewModelService viewModelService, IPluginHttpContext pluginHttpContext, IRestaurantRepository restaurantRepository)
    {
        ViewModelService = viewModelService;
        // The tables page shares this page's navigation service and gets fresh data from Refresh.
        Tables = new TablesViewModel(viewModelService.LoginSession, pluginHttpContext, restaurantRepository, NavigationService);
        RefreshCommand = new TryCatchMvxAsyncCommand(Refresh);
        OpenOrderCommand = new TryCatchMvxAsyncCommand<Order>(OpenOrder);
    }

    public FilterType Filter
    {
        get => _filter;
        private set => SetProperty(ref _filter, value);
    }

    public bool IsPluginUpdateNeeded => ViewModelService.LoginSession.Configuration.PluginVersion.IsOutdatedPlugin();

    public MvxCommand SwitchFilterCommand => new(() =>
    {
        // Each press flips the filter, e.g. MyOrders to AllOrders, and the list is redrawn from
        // the orders already loaded.
        Filter = Filter == FilterType.MyOrders ? FilterType.AllOrders : FilterType.MyOrders;
        AppAnalytics.TrackEvent(Filter == FilterType.MyOrders ? AppAnalytics.Event.MyOrdersShowed : AppAnalytics.Event.AllOrdersShowed);
        ShowOrders();
    });

    public MvxAsyncCommand SortCommand => new(() => NavigationService.Navigate<OrdersSortViewModel, OrdersSortViewModel.Parameter>(new(x =>
    {
        // The sort page is given the current sorting and calls back with the chosen one, which is
        // applied without a reload.
        _sorting = x;
        ShowOrders();
    }, _sorting)));

    public MvxAsyncCommand SectionsFilterCommand => new(() => NavigationService.Navigate<SectionsFilterViewModel, SectionsFilterViewModel.Parameter>(new(x =>
    {
        // New halls change the tables page too, so the full Refresh runs rather than just
        // ShowOrders.
        _sections = x;
        RefreshCommand.Execute();
    }, Sections)));

    /// <summary>
    /// A new order on no tables, which the server makes a fast-food one.
    /// </summary>
    public MvxAsyncCommand NewFastFoodOrderCommand => new(() =>
    {
        AppAnalytics.TrackEvent(AppAnalytics.Event.CreateOrder);
        // The order is sent with no tables and a single guest with no items, named by
        // FastFoodOrder.GuestName.
        return NavigationService.Navigate<NewFastFoodOrderViewModel, OrderDto>(new([], [new GuestDto(FastFoodOrder.GuestName, [])], null, 1));
    });

    public MvxAsyncCommand OutOfStockListCommand => new(() => NavigationService.Navigate<OutOfStockListViewModel>());

    public MvxAsyncCommand<Order> QuickOrderActionsCommand => new(x =>
        NavigationService.Navigate<QuickOrderActionsViewModel, QuickOrderActionsViewModel.Parameter>(new(x, this)));

    public OrdersViewModelService ViewModelService { get; }

    public MvxObservableCollection<Order> Orders { get; } = [];

    /// <summary>
    /// The tables page beside the orders list.
    /// </summary>
    public TablesViewModel Tables { get; }

    public MvxAsyncCommand RefreshCommand { get; }

    public MvxAsyncCommand<Order> OpenOrderCommand { get; }

    /// <summary>
    /// The halls whose tables and orders are shown: all of the login until the filter is set.
    /// </summary>
    private IReadOnlyList<Section> Sections => _sections ?? ViewModelService.LoginSession.Sections;

    public override void ViewAppeared()
    {
        base.ViewAppeared();
        // Reloading on every appearance picks up changes made on the order screens the user
        // returns from.
        RefreshCommand.Execute();
    }

    private Task OpenOrder(Order order)
    {
        AppAnalytics.TrackEvent(AppAnalytics.Event.OpenOrder);
        // Fast-food orders open the fast-food screen; every other order opens the table screen.
        return order is FastFoodOrder
            ? NavigationService.Navigate<InstanceFastFoodOrderViewModel, Order>(order)
            : NavigationService.Navigate<InstanceTableOrderViewModel, Order>(order);
    }

    private async Task Refresh()
    {
        // The orders are shown before the tables page refreshes, so the list doesn't wait on it.
        _orders = await DoWithProgress(ViewModelService.GetOrders()).ConfigureAwait(false);
        ShowOrders();
        await Tables.Refresh(_orders, Sections).ConfigureAwait(false);
    }

    /// <summary>
    /// An order without tables belongs to no hall and is shown whatever halls are chosen.
    /// </summary>
    private void ShowOrders()
    {
        var user = ViewModelService.LoginSession.User;
        // This holds the ids of every table in the chosen halls, as a set for quick lookup while
        // filtering each order.
        var tableIds = Sections.SelectMany(x => x.Tables).Select(x => x.Id).ToHashSet();
        Orders.Clear();
        // Example: under MyOrders an order whose User is null or another waiter is dropped. An
        // order on tables 3 and 12 stays when only the hall holding 12 is chosen.
        Orders.AddRange(_sorting.Sort(_orders.Where(x =>
            (Filter == FilterType.AllOrders || x.User?.Id == user.Id)
            && (x.Tables is not { Count: > 0 } tables || tables.Any(t => tableIds.Contains(t.Id))))));
        // The returned task is discarded; the list is already rebuilt by then.
        _ = RaisePropertyChanged(nameof(Orders));
    }
}
