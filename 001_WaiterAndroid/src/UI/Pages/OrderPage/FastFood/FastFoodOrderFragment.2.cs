using Android.Views;
using WaiterAndroid.Extensions;
using WaiterAndroid.UI.Extensions;
using WaiterAndroid.UI.Extensions.FragmentManager;
using WaiterAndroid.UI.Pages.OrderPage.Child;
using WaiterAndroid.UI.Pages.OrderPage.ExpandableInfoButton;
using AndroidX.AppCompat.App;
using AndroidX.AppCompat.Widget;
using AndroidX.Core.Content;
using AndroidX.RecyclerView.Widget;
using Google.Android.Material.Button;
using Google.Android.Material.FloatingActionButton;
using Google.Android.Material.Tabs;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.WeakSubscription;
using Waiter.Mobile.Core.Infrastructure.Logging;
using Waiter.Mobile.Core.Models.Modifications;
using Waiter.Mobile.Core.UI.Pages.OrderPage.FastFood.ViewModels;
using Waiter.Mobile.Core.UI.Pages.OrderPage.ViewModels;

namespace WaiterAndroid.UI.Pages.OrderPage.FastFood
{
    /// <summary>
    /// Adds a rename-tab action to the shared order toolbar for fast-food orders.
    /// </summary>
    public class FastFoodOrderToolbarMenu : OrderToolbarMenu
    {
        private IFastFoodOrderViewModel _viewModel;

        public override int MenuResourceId =>
            Resource.Menu.menu_fastfood_bottom_navigation;

        public override bool OnMenuItemClick(IMenuItem item)
        {
            // A null item matches no case and falls through to the base handler.
            switch (item?.ItemId)
            {
                case Resource.Id.action_rename_tab:
                    _viewModel.RenameTabCommand.Execute();
                    // Returning true marks the click as handled, so the base menu never sees
                    // rename.
                    return true;
            }

            return base.OnMenuItemClick(item);
        }

        public override void SetupMenuItemsVisibility(Toolbar toolbar)
        {
            // Rename is shown only when the session configuration has tab mode on.
            toolbar.SetItemVisibility(Resource.Id.action_rename_tab, _viewModel.LoginSession.Configuration.IsTabMode);
        }
    }

    /// <summary>
    /// Each fragment passes a logger created for its own type.
    /// </summary>
    public class InstanceFastFoodOrderFragment : FastFoodOrderFragment<InstanceFastFoodOrderViewModel>
    {
        public InstanceFastFoodOrderFragment() : base(LogHost.GetLogger<InstanceFastFoodOrderFragment>())
        {
        }
    }

    public class NewFastFoodOrderFragment : FastFoodOrderFragment<NewFastFoodOrderViewModel>
    {
        public NewFastFoodOrderFragment() : base(LogHost.GetLogger<NewFastFoodOrderFragment>())
        {
        }
    }
}
