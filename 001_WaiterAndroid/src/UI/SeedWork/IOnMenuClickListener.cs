/*
 * Toolbar menu-click listener that also supplies a menu resource id, plus empty default hooks for
 * item visibility and icons.
 */
using AndroidX.AppCompat.Widget;

namespace WaiterAndroid.UI.SeedWork
{
    public interface IOnMenuClickListener : Toolbar.IOnMenuItemClickListener
    {
        int MenuResourceId { get; }

        public void SetupMenuItemsVisibility(Toolbar toolbar)
        {
        }
        public void SetupMenuItemsIcons(Toolbar toolbar)
        {
        }
    }
}
