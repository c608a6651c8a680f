/*
 * Quick order action that moves an order to another waiter. A click opens the waiter picker with
 * the order's current user and a callback. The callback saves the change through the order service
 * and then refreshes the orders list.
 */
using System;
using System.Threading.Tasks;

using MvvmCross.Navigation;

using Waiter.Mobile.Core.Application.OrderRepositoryManager;
using Waiter.Mobile.Core.UI.AlertDialog;
using Waiter.Mobile.Core.UI.Pages.ChooseWaiterPage;
using Waiter.Mobile.Core.UI.Pages.OrdersPage;
using Waiter.Shared.Domain.OrderAggregate;
using Waiter.Shared.Domain.Users;
using Waiter.Shared.Resources;

namespace Waiter.Mobile.Core.UI.Pages.QuickOrderActions
{
    public class ObservableChangeWaiterAction : ObservableQuickOrderAction
    {
        public ObservableChangeWaiterAction(IOrderService orderService, Order order, IOrdersViewModel ordersViewModel)
            : base(QuickOrderActionType.ChangeWaiter)
        {
            _orderService = orderService;
            _order = order;
            _ordersViewModel = ordersViewModel;
            // The navigation service comes from the orders view model and is not injected
            // separately.
            _navigationService = _ordersViewModel.NavigationService;
        }

        public override string Name => Translate.ChangeWaiter;

        protected override Task OnClickInternal()
            => _navigationService.Navigate<ChooseWaiterViewModel, ChooseWaiterViewModel.Parameter>(
                new ChooseWaiterViewModel.Parameter(WaiterSelectedCallback, _order.User));

        /// <summary>
        /// async void because the picker calls it as a plain callback. The catch keeps a failed
        /// change or refresh from escaping and shows it as an alert instead. The refresh runs only
        /// after the change succeeds.
        /// </summary>
        private async void WaiterSelectedCallback(User waiter)
        {
            try
            {
                await _orderService.ChangeWaiter(_order, waiter).ConfigureAwait(false);

                await _ordersViewModel.RefreshCommand.ExecuteAsync().ConfigureAwait(false);
            }
            catch (Exception exception)
            {
                await Alert.Builder
                    .FromException(exception)
                    .Show()
                    .ConfigureAwait(false);
            }
        }

        private readonly IOrderService _orderService;
        private readonly Order _order;
        private readonly IOrdersViewModel _ordersViewModel;
        private readonly IMvxNavigationService _navigationService;
    }
}
