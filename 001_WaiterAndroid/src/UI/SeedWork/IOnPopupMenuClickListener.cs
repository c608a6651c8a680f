/*
 * A popup menu click listener that also names the menu resource it handles.
 */
using PopupMenu = AndroidX.AppCompat.Widget.PopupMenu;

namespace WaiterAndroid.UI.SeedWork;

public interface IOnPopupMenuClickListener : PopupMenu.IOnMenuItemClickListener
{
    int MenuResourceId { get; }
}
