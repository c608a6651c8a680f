/*
 * Sets an ActionMode's title and returns the same instance, so further calls can be chained on it.
 */
using Android.Views;

namespace WaiterAndroid.UI.Extensions
{
    public static class ActionModeExtensions
    {
        public static ActionMode SetTitle(this ActionMode actionMode, string title)
        {
            actionMode.Title = title;
            return actionMode;
        }
    }
}
