/*
 * Order toolbar menu for fast-food orders. It inflates the fast-food bottom navigation menu and
 * runs RenameTabCommand when the rename-tab item is tapped. Any other item is passed to the base
 * handler. The rename-tab item is shown only when the session configuration is in tab mode.
 */
using Android.Views;
using WaiterAndroid.UI.Extensions;
using AndroidX.AppCompat.Widget;
using Waiter.Mobile.Core.UI.Pages.OrderPage.FastFood.ViewModels;

namespace WaiterAndroid.UI.Pages.OrderPage.FastFood
{
    public class FastFoodOrderToolbarMenu : OrderToolbarMenu
    {
        /// <summary>
        /// Kept with its fast-food type so this class can reach RenameTabCommand and LoginSession.
        /// </summary>
        private readonly IFastFoodOrderViewModel _viewModel;

        public FastFoodOrderToolbarMenu(IFastFoodOrderViewModel viewModel) : base(viewModel)
        {
            _viewModel = viewModel;
        }

        public override int MenuResourceId =>
            Resource.Menu.menu_fastfood_bottom_navigation;

        public override bool OnMenuItemClick(IMenuItem item)
        {
            // A null item gives a null ItemId, which matches no case and falls through to the base
            // handler.
            switch (item?.ItemId)
            {
                case Resource.Id.action_rename_tab:
                    _viewModel.RenameTabCommand.Execute();
                    return true;
            }

            return base.OnMenuItemClick(item);
        }

        public override void SetupMenuItemsVisibility(Toolbar toolbar)
        {
            // Only the rename-tab item's visibility is set here; the base method is not called.
            toolbar.SetItemVisibility(Resource.Id.action_rename_tab, _viewModel.LoginSession.Configuration.IsTabMode);
        }
    }
}
