/*
 * Base for order-page toolbar menus. Subclasses supply the menu resource and may handle their own
 * items, while this class handles the hide-served-items toggle and keeps its icon in step with the
 * view model's IsServedItemsVisible flag.
 */
using System;
using Android.Views;
using AndroidX.AppCompat.Widget;
using Waiter.Mobile.Core.UI.Pages.OrderPage.ViewModels;
using WaiterAndroid.UI.Extensions;
using WaiterAndroid.UI.SeedWork;

namespace WaiterAndroid.UI.Pages.OrderPage
{
    public abstract class OrderToolbarMenu : Java.Lang.Object, IOnMenuClickListener
    {
        private readonly IOrderViewModel _orderViewModel;

        public abstract int MenuResourceId { get; }

        protected OrderToolbarMenu(IOrderViewModel orderViewModel)
        {
            _orderViewModel = orderViewModel;
        }

        public virtual bool OnMenuItemClick(IMenuItem item)
        {
            if (item is not null 
                && item.ItemId == Resource.Id.hide_served_items)
            {
                // The command runs before the icon is chosen, so the icon shows the state the
                // command leaves.
                _orderViewModel.ShowHideServedItemsCommand.Execute();
                item.SetIcon(GetServedItemsVisibilityIcon());
                return true;
            }

            // Any other id, or a null item, throws here unless an override has handled it first.
            throw new ArgumentOutOfRangeException(nameof(item), item?.ItemId, null);
        }

        /// <summary>
        /// Empty hook, so by default every item keeps the visibility set in the menu resource.
        /// </summary>
        public virtual void SetupMenuItemsVisibility(Toolbar toolbar)
        {
        }

        public virtual void SetupMenuItemsIcons(Toolbar toolbar)
        {
            toolbar.SetItemIcon(Resource.Id.hide_served_items, GetServedItemsVisibilityIcon());
        }

        private int GetServedItemsVisibilityIcon()
        {
            return _orderViewModel.IsServedItemsVisible ?
                Resource.Drawable.icon_all_items_visible :
                Resource.Drawable.icon_items_visible;
        }
    }
}
