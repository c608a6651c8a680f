/*
 * Shows a popup menu for an order item when its view is clicked, and runs the chosen action on
 * that item. OnClick inflates the order_item menu, sets translated titles, then shows or hides the
 * repeat and scan-marking-code entries from the item's flags before showing the menu. This object
 * is also the popup's item listener, so the user's choice returns to OnMenuItemClick, which
 * dispatches on the menu id.
 */
using Android.Runtime;
using Android.Views;
using AndroidX.AppCompat.Widget;
using System;
using Waiter.Mobile.Core.UI.Pages.OrderPage.OrderItems;
using WaiterAndroid.UI.Extensions;
using Waiter.Shared.Resources;

namespace WaiterAndroid.UI.Pages.OrderPage
{
    public class OrderItemMenuClickListener : Java.Lang.Object,
                                              View.IOnClickListener,
                                              PopupMenu.IOnMenuItemClickListener
    {
        /// <summary>
        /// Called on every use instead of storing the item, so titles, visibility and actions
        /// follow whatever item the delegate returns at that moment, which may be null.
        /// </summary>
        private readonly Func<IObservableItem> _orderItem;

        public OrderItemMenuClickListener(Func<IObservableItem> orderItem)
        {
            _orderItem = orderItem;
        }

        public void OnClick(View v)
        {
            var popupMenu = CreatePopupMenu(v);

            SetTitles(popupMenu.Menu);
            SetVisibility(popupMenu.Menu);

            popupMenu.Show();
        }

        private void SetVisibility(IMenu menu)
        {
            var item = _orderItem();

            // With no current item the entries keep their visibility from the menu resource.
            if (item is null)
                return;

            menu.FindItem(Resource.Id.scan_marking_code)
                .SetVisible(item.ScanMarkingCodeAvailable);
            menu.FindItem(Resource.Id.repeat)
                .SetVisible(item.CanBeRepeated);
        }

        private void SetTitles(IMenu menu)
        {
            menu.SetItemTitle(Resource.Id.repeat, Translate.repeat);
            menu.SetItemTitle(Resource.Id.scan_marking_code, Translate.ScanTheMarkingCode);
        }

        private PopupMenu CreatePopupMenu(View view)
        {
            var popup = new PopupMenu(view?.Context, view)
                .SetForceShowIcons();

            popup.MenuInflater.Inflate(Resource.Menu.order_item, popup.Menu);
            // Registering this instance sends the user's selection back to OnMenuItemClick below.
            popup.SetOnMenuItemClickListener(this);

            return popup;
        }

        public bool OnMenuItemClick(IMenuItem item)
        {
            switch (item?.ItemId)
            {
                case Resource.Id.repeat:
                    // When the delegate returns null nothing runs, yet true is still returned, so
                    // the click counts as handled; otherwise the task is waited on before
                    // returning.
                    _orderItem()?.Repeat().GetAwaiter().GetResult();
                    return true;
                case Resource.Id.scan_marking_code:
                    _orderItem()?.ScanMarkingCode().GetAwaiter().GetResult();
                    return true;
            }

            // Reached for any other id and for a null item, whose id is reported as null.
            throw new ArgumentOutOfRangeException(nameof(item.ItemId), item?.ItemId, null);
        }
    }
}
