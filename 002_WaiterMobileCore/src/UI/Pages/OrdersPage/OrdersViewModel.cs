using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Waiter.Mobile.Core.Application.Commands;
using Waiter.Mobile.Core.Infrastructure.Analytics;
using Waiter.Mobile.Core.Infrastructure.Network.Plugin;
using Waiter.Mobile.Core.Infrastructure.Repositories;
using Waiter.Mobile.Core.UI.Pages.OrderPage.FastFood.ViewModels;
using Waiter.Mobile.Core.UI.Pages.OrderPage.TableService.ViewModels;
using Waiter.Mobile.Core.UI.Pages.Tables;
using Waiter.Mobile.Core.UI.SeedWork.ViewModels;
using Waiter.Shared.Domain.OrderAggregate;

namespace Waiter.Mobile.Core.UI.Pages.OrdersPage;

/// <summary>
/// The waiter's open orders, loaded from the server each time the page appears.
/// </summary>
public class OrdersViewModel : ViewModel<object?>, IOrdersViewModel
{
    public OrdersViewModel(OrdersViewModelService viewModelService, IPluginHttpContext pluginHttpContext, IRestaurantRepository restaurantRepository)
    {
        ViewModelService = viewModelService;
        Tables = new TablesViewModel(viewModelService.LoginSession, pluginHttpContext, restaurantRepository, NavigationService);
        RefreshCommand = new TryCatchMvxAsyncCommand(Refresh);
        OpenOrderCommand = new TryCatchMvxAsyncCommand<Order>(OpenOrder);
    }

    public OrdersViewModelService ViewModelService { get; }

    public MvxObservableCollection<Order> Orders { get; } = [];

    /// <summary>
    /// The tables page beside the orders list.
    /// </summary>
    public TablesViewModel Tables { get; }

    public MvxAsyncCommand RefreshCommand { get; }

    public MvxAsyncCommand<Order> OpenOrderCommand { get; }

    public override void ViewAppeared()
    {
        base.ViewAppeared();
        RefreshCommand.Execute();
    }

    private Task OpenOrder(Order order)
    {
        AppAnalytics.TrackEvent(AppAnalytics.Event.OpenOrder);
        return order is FastFoodOrder
            ? NavigationService.Navigate<InstanceFastFoodOrderViewModel, Order>(order)
            : NavigationService.Navigate<InstaceTableOrderViewModel, Order>(order);
    }

    private async Task Refresh()
    {
        var orders = await DoWithProgress(ViewModelService.GetOrders()).ConfigureAwait(false);
        Orders.Clear();
        Orders.AddRange(orders.OrderBy(x => x.Number));
        await RaisePropertyChanged(nameof(Orders)).ConfigureAwait(false);
        await Tables.Refresh(orders).ConfigureAwait(false);
    }
}
