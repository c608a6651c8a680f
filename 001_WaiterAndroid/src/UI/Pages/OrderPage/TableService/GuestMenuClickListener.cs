/*
 * Shows a per-guest popup menu with rename, delete, print-guest-bill and move entries, and runs
 * the matching command on the guest section. OnClick inflates guest_item, applies translated
 * titles, then hides each entry the guest does not allow. This object is the popup's listener, so
 * the choice returns to OnMenuItemClick.
 */
using Android.Runtime;
using Android.Views;
using AndroidX.AppCompat.Widget;
using System;
using WaiterAndroid.UI.Extensions;
using Waiter.Shared.Resources;
using Waiter.Mobile.Core.UI.Pages.OrderPage.TableService.TableServiceOrderSections;

namespace WaiterAndroid.UI.Pages.OrderPage.TableService
{
    public class GuestMenuClickListener : Java.Lang.Object,
                                          View.IOnClickListener,
                                          PopupMenu.IOnMenuItemClickListener
    {
        /// <summary>
        /// Resolved again on every use, so flags and commands come from whatever guest the delegate
        /// returns at that moment, which may be null.
        /// </summary>
        private readonly Func<ObservableGuestSection> _guest;

        public GuestMenuClickListener(Func<ObservableGuestSection> guest)
        {
            _guest = guest;
        }

        public void OnClick(View v)
        {
            var popupMenu = CreatePopupMenu(v);

            SetTitles(popupMenu.Menu);
            SetVisibility(popupMenu.Menu);

            popupMenu.Show();
        }

        private PopupMenu CreatePopupMenu(View v)
        {
            var popup = new PopupMenu(v?.Context, v)
                .SetForceShowIcons();

            popup.MenuInflater.Inflate(Resource.Menu.guest_item, popup.Menu);
            popup.SetOnMenuItemClickListener(this);

            return popup;
        }

        private void SetVisibility(IMenu menu)
        {
            // Each flag falls back to false, so a null guest hides all four entries instead of
            // keeping the resource defaults; the delegate is called once per entry.
            menu.FindItem(Resource.Id.rename).SetVisible(_guest()?.CanRename ?? false);
            menu.FindItem(Resource.Id.delete).SetVisible(_guest()?.CanDelete ?? false);
            menu.FindItem(Resource.Id.print_guest_bill).SetVisible(_guest()?.CanPrintGuestBill ?? false);
            menu.FindItem(Resource.Id.move).SetVisible(_guest()?.CanMove ?? false);
        }

        private static void SetTitles(IMenu menu)
        {
            menu.SetItemTitle(Resource.Id.rename, Translate.Rename);
            menu.SetItemTitle(Resource.Id.delete, Translate.Delete);
            menu.SetItemTitle(Resource.Id.print_guest_bill, Translate.PrintGuestBill);
            menu.SetItemTitle(Resource.Id.move, Translate.MoveToNewOrder);
        }

        public bool OnMenuItemClick(IMenuItem item)
        {
            switch (item?.ItemId)
            {
                case Resource.Id.rename:
                    // A null guest skips the command, but the click is still reported as handled.
                    _guest()?.RenameCommand.Execute();
                    return true;

                case Resource.Id.delete:
                    _guest()?.DeleteCommand.Execute();
                    return true;

                case Resource.Id.print_guest_bill:
                    _guest()?.PrintGuestBillCommand.Execute();
                    return true;

                case Resource.Id.move:
                    _guest()?.MoveCommand.Execute();
                    return true;
            }

            // Unknown ids and a null item throw, with the id, or null, as the reported value.
            throw new ArgumentOutOfRangeException(nameof(item), item?.ItemId, null);
        }
    }
}
