/*
 * Opens the discounts and surcharges page for the current order. The action is available only
 * until the guest bill is printed. When pressed, it first saves the order with a progress
 * indicator, then reloads it, records an analytics event and navigates with the order. A failure
 * at any step stops the remaining steps, is logged, and is shown to the user as an alert.
 */
using Microsoft.Extensions.Logging;
using MvvmCross.Navigation;
using System;
using System.Threading.Tasks;
using Waiter.Mobile.Core.Infrastructure.Analytics;
using Waiter.Mobile.Core.Infrastructure.Logging;
using Waiter.Mobile.Core.UI.Pages.DiscountsPage;
using Waiter.Mobile.Core.UI.Pages.OrderPage.ViewModels;
using Waiter.Shared.Domain.OrderAggregate;
using Waiter.Shared.Resources;

namespace Waiter.Mobile.Core.UI.Pages.OrderActions
{
    public class DiscountsOrderAction : ActionItem
    {
        private readonly ILogger<DiscountsOrderAction> _logger = LogHost.GetLogger<DiscountsOrderAction>();

        public DiscountsOrderAction(IOrderViewModel viewModel, IMvxNavigationService navigationService) : base(viewModel, navigationService) { }

        public override OrderActionType ActionType => OrderActionType.Discounts;
        public override bool Clickable => !OrderViewModel.GuestBillPrinted;
        public override string Title => Translate.DiscountsAndSurcharges;
        protected override string AnalyticsPropertyName => "Discounts";

        protected override async Task ButtonAction()
        {
            try
            {
                // The save is awaited before the reload, and both finish before navigation reads
                // OrderViewModel.Order.
                await OrderViewModel.SaveOrderWithProgress().ConfigureAwait(false);
                await OrderViewModel.TryReloadOrder().ConfigureAwait(false);
                AppAnalytics.TrackEvent("open_discounts_and_surcharges");
                await _navigationService.Navigate<DiscountsViewModel, Order>(OrderViewModel.Order).ConfigureAwait(false);
            }
            catch (Exception exc)
            {
                // Exceptions are handled here rather than rethrown, so a failed save or navigation
                // ends the action quietly after the alert.
                _logger.LogError(exc, "An error has occured.");
                await OrderViewModel.HideProgressShowAlert(exc).ConfigureAwait(false);
            }
        }
    }
}
