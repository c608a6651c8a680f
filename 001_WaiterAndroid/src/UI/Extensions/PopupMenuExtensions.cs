/*
 * Configures an AppCompat PopupMenu fluently: SetMenu inflates the listener's menu resource and
 * makes that same listener handle item clicks, and SetForceShowIcons makes item icons show.
 */
using AndroidX.AppCompat.Widget;
using WaiterAndroid.UI.SeedWork;

namespace WaiterAndroid.UI.Extensions
{
    public static class PopupMenuExtensions
    {
        public static PopupMenu SetMenu(this PopupMenu popupMenu, IOnPopupMenuClickListener listener)
        {
            popupMenu.Inflate(listener.MenuResourceId);
            popupMenu.SetOnMenuItemClickListener(listener);
            return popupMenu;
        }

        public static PopupMenu SetForceShowIcons(this PopupMenu popupMenu)
        {
            popupMenu.SetForceShowIcon(true);
            return popupMenu;
        }
    }
}
