/*
 * An abstract button of the order's actions sheet: a subclass supplies its type, title,
 * clickability and analytics name, and OnClick checks Clickable, records the click and then runs
 * the subclass's ButtonAction.
 */
using System.Threading.Tasks;
using MvvmCross.Navigation;
using Waiter.Mobile.Core.Infrastructure.Analytics;
using Waiter.Mobile.Core.UI.Pages.OrderPage.ViewModels;

namespace Waiter.Mobile.Core.UI.Pages.OrderActions
{
    /// <summary>
    /// One button of the order's actions sheet.
    /// </summary>
    public abstract class ActionItem
    {
        /// <summary>
        /// Kept for subclasses; this class itself never uses it.
        /// </summary>
        protected readonly IMvxNavigationService _navigationService;

        protected ActionItem(IOrderViewModel orderViewModel, IMvxNavigationService navigationService)
        {
            OrderViewModel = orderViewModel;
            _navigationService = navigationService;
        }

        public IOrderViewModel OrderViewModel { get; }
        public abstract OrderActionType ActionType { get; }
        public abstract bool Clickable { get; }
        public abstract string Title { get; }
        protected abstract string AnalyticsPropertyName { get; }

        /// <summary>
        /// Does nothing when the action is not clickable.
        /// </summary>
        public Task OnClick()
        {
            if (!Clickable)
                return Task.CompletedTask;

            // The event is recorded before the action runs, so it is sent even if ButtonAction
            // later fails.
            AppAnalytics.TrackEvent("order_action_clicked", "action", AnalyticsPropertyName);
            return ButtonAction();
        }

        protected abstract Task ButtonAction();
    }
}
