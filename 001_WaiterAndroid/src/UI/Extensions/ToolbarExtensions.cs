using AndroidX.AppCompat.Widget;

namespace WaiterAndroid.UI.Extensions
{
    public static class ToolbarExtensions
    {
        /// <summary>
        /// An id the toolbar's menu does not have is ignored.
        /// </summary>
        public static void SetItemVisibility(this Toolbar toolbar, int itemId, bool visible) =>
            toolbar.Menu.FindItem(itemId)?.SetVisible(visible);

        public static void SetItemIcon(this Toolbar toolbar, int itemId, int iconResourceId) =>
            toolbar.Menu.FindItem(itemId)?.SetIcon(iconResourceId);

        /// <summary>
        /// The navigation button runs the screen's back handling.
        /// </summary>
        public static Toolbar SetBackNavigationButton(this Toolbar toolbar, Func<bool> onBack)
        {
            toolbar.NavigationClick += (_, _) => onBack();
            return toolbar;
        }

        public static Toolbar SetTitle(this Toolbar toolbar, string title)
        {
            toolbar.Title = title;
            return toolbar;
        }
    }
}
