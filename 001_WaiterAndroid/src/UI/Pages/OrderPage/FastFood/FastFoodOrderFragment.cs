/*
 * Android fragments for the fast-food order screen, built on the shared OrderFragment. They hide
 * the toolbar section title and supply the fast-food toolbar menu and action-mode callback through
 * the base class's factory overrides. They also keep the action-mode title equal to the number of
 * selected order items. The two concrete classes differ only in their view-model type and logger.
 * Both are registered with MvvmCross to be added to MainViewModel's fragment container and pushed
 * on the back stack.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using Microsoft.Extensions.Logging;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using WaiterAndroid.UI.Extensions;
using Waiter.Mobile.Core.Infrastructure.Logging;
using Waiter.Mobile.Core.UI.Pages.Main;
using Waiter.Mobile.Core.UI.Pages.OrderPage.FastFood.ViewModels;
using Waiter.Mobile.Core.UI.Pages.OrderPage.ViewModels;

namespace WaiterAndroid.UI.Pages.OrderPage.FastFood
{
    public abstract class FastFoodOrderFragment<TOrderViewModel> : OrderFragment<TOrderViewModel>
        where TOrderViewModel : class, IOrderViewModel, IFastFoodOrderViewModel
    {
        protected FastFoodOrderFragment(ILogger logger) : base(logger)
        {
        }

		public override void OnViewCreated(
            View inflatedView,
            Bundle savedInstanceState)
        {
            base.OnViewCreated(inflatedView, savedInstanceState);
            TopToolbar.FindViewById<TextView>(Resource.Id.sectionTitle).Visibility = ViewStates.Gone;
        }

        protected override OrderToolbarMenu GetToolbarMenu(TOrderViewModel viewModel)
        {
            return new FastFoodOrderToolbarMenu(viewModel);
        }

        protected override ActionMode.ICallback? CreateActionModeCallback()
        {
            // ReSharper disable once HeapView.BoxingAllocation
            return new FastFoodOrderActionModeCallback(ViewModel);
        }

        /// <summary>
        /// Shows the selection count as the action-mode title, so 3 selected items give the title
        /// "3". When no action mode is active, the call is only logged as a warning and nothing is
        /// updated.
        /// </summary>
        public override void OnSelectedOrderItemsChanged(int selectedOrderItemsCount)
        {
            if (_actionMode == null)
            {
                _logger.LogWarning("No Action Mode.");
                return;
            }
            
            _logger.LogInformation("Selected items {Count}", selectedOrderItemsCount);
            _actionMode.SetTitle(selectedOrderItemsCount.ToString());
        }
    }

    [MvxFragmentPresentation(typeof(MainViewModel), Resource.Id.fragmentContainer, AddFragment = true, AddToBackStack = true)]
    public class InstanceFastFoodOrderFragment : FastFoodOrderFragment<InstanceFastFoodOrderViewModel>
    {
        public InstanceFastFoodOrderFragment() : base(LogHost.GetLogger<InstanceFastFoodOrderFragment>())
        {
        }
    }

    [MvxFragmentPresentation(typeof(MainViewModel), Resource.Id.fragmentContainer, AddFragment = true, AddToBackStack = true)]
    public class NewFastFoodOrderFragment : FastFoodOrderFragment<NewFastFoodOrderViewModel>
    {
        public NewFastFoodOrderFragment() : base(LogHost.GetLogger<NewFastFoodOrderFragment>())
        {
        }
    }
}
