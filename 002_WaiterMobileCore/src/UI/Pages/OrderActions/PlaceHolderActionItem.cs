/*
 * A do-nothing action item: it is never clickable, has an empty title and analytics name, and its
 * button action completes at once without any work.
 */
using System.Threading.Tasks;
using MvvmCross.Navigation;
using Waiter.Mobile.Core.UI.Pages.OrderPage.ViewModels;

namespace Waiter.Mobile.Core.UI.Pages.OrderActions
{
    public class PlaceHolderActionItem : ActionItem
    {
        public PlaceHolderActionItem(IOrderViewModel orderViewModel, IMvxNavigationService navigationService) : base(orderViewModel, navigationService) { }

        public override OrderActionType ActionType => OrderActionType.Pay;
        public override bool Clickable => false;
        public override string Title => string.Empty;
        protected override string AnalyticsPropertyName => string.Empty;
        protected override Task ButtonAction() => Task.CompletedTask;
    }
}
