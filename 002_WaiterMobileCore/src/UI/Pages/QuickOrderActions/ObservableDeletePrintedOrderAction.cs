/*
 * Offers a delete action for a printed order among the quick order actions. Clicking it makes sure
 * the login session holds deletion reasons, then opens the removal reasons screen for the order's
 * products. The delete itself happens only through the callback handed to that screen, which
 * deletes through the order service and refreshes the orders list. Deletion reasons are cached on
 * the login session reached through the orders view model.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using MvvmCross;
using MvvmCross.ViewModels;
using Waiter.Mobile.Core.Application;
using Waiter.Mobile.Core.Infrastructure.Analytics;
using Waiter.Mobile.Core.Infrastructure.Extensions;
using Waiter.Mobile.Core.Infrastructure.Logging;
using Waiter.Mobile.Core.Infrastructure.Repositories;
using Waiter.Mobile.Core.UI.AlertDialog;
using Waiter.Mobile.Core.UI.Pages.OrdersPage;
using Waiter.Mobile.Core.UI.Pages.RemoveItems;
using Waiter.Shared.Resources;

namespace Waiter.Mobile.Core.UI.Pages.QuickOrderActions;

public class ObservableDeletePrintedOrderAction : ObservableQuickOrderAction
{
    private Guid                                                 _orderId;
    private IOrdersViewModel                                     _ordersViewModel;
    private List<Shared.Domain.OrderAggregate.OrderProduct>      _products;
    private Application.OrderRepositoryManager.IOrderService     _orderService;
    
    private readonly ILogger<ObservableDeletePrintedOrderAction> _logger;

    public ObservableDeletePrintedOrderAction(
        Guid orderId,
        IOrdersViewModel ordersViewModel,
        List<Shared.Domain.OrderAggregate.OrderProduct> products,
        Application.OrderRepositoryManager.IOrderService orderService)
        : base(QuickOrderActionType.DeleteOrder)
    {
        _orderId        = orderId;
        _ordersViewModel = ordersViewModel;
        _products       = products;
        _orderService   = orderService;
        _logger = LogHost.GetLogger<ObservableDeletePrintedOrderAction>();
    }

    static IRestaurantRepository RestaurantRepository => Mvx.IoCProvider.ResolveRequired<IRestaurantRepository>();

    public override string Name => Translate.Delete;

    protected override async Task OnClickInternal()
    {
        // Each product becomes a tuple of its id followed by its amount twice, the shape the
        // reasons screen parameter takes.
        var orderItems = _products.Select(item => (item.Id, item.Amount, item.Amount)).ToList();
        
        await _ordersViewModel.DoWithProgress(LoadDeletionReasons).ConfigureAwait(false);

        // DeleteOrderCallback is passed as a delegate, so nothing is deleted here; the reasons
        // screen decides whether to call it.
        var parameter = new RemovalReasonsViewModel.Parameter(_orderId, orderItems, DeleteOrderCallback);

        await _ordersViewModel.NavigationService
                              .Navigate<RemovalReasonsViewModel, RemovalReasonsViewModel.Parameter>(parameter)
                              .ConfigureAwait(false);
    }

    private async Task LoadDeletionReasons()
    {
        try
        {
            var loginSession = _ordersViewModel.ViewModelService.LoginSession;

            // Reasons are fetched only while the session has none, so one load serves every later
            // delete in that session; an empty list is kept and not fetched again.
            if (loginSession.DeletionReasons is null)
                loginSession.DeletionReasons = await RestaurantRepository.GetDeletionReasons().ConfigureAwait(false);
        }
        catch (Exception ex)
        {
            // A failure is logged and shown but not rethrown, so OnClickInternal still goes on to
            // the reasons screen.
            _logger.LogError(ex, "Failed to load deletion reasons.");
            await Alert.Builder.FromException(ex).Show().ConfigureAwait(false);
        }
    }

    /// <summary>
    /// Runs only when the user confirms on the reasons screen. The event is tracked before the
    /// delete starts, so it is recorded even if the delete fails; the list then shows the order gone.
    /// </summary>
    private async Task DeleteOrderCallback()
    {
        AppAnalytics.TrackEvent("order_deleted", "is_order_printed", true);

        await _orderService.DeleteOrder(_orderId).ConfigureAwait(false);
        // Runs only after DeleteOrder completes without throwing, so the list reloads to show the
        // order removed.
        await _ordersViewModel.RefreshCommand.ExecuteAsync().ConfigureAwait(false);
    }
}
