/*
 * Fluent configuration for RecyclerView; each method applies one setting and returns the same
 * view, typed as the caller's subclass through the generic parameter.
 */
using AndroidX.RecyclerView.Widget;

namespace WaiterAndroid.UI.Extensions
{
    public static class RecyclerViewExtensions
    {
        public static T LayoutManager<T>(this T recyclerView, RecyclerView.LayoutManager layoutManager)
            where T : RecyclerView
        {
            recyclerView.SetLayoutManager(layoutManager);
            return recyclerView;
        }

        public static T ItemDecoration<T>(this T recyclerView, RecyclerView.ItemDecoration itemDecoration)
            where T : RecyclerView
        {
            // Decorations accumulate, so calling this twice adds two decorations rather than
            // replacing the first.
            recyclerView.AddItemDecoration(itemDecoration);
            return recyclerView;
        }

        public static T AddSimpleCallback<T>(this T recyclerView, ItemTouchHelper.SimpleCallback callback)
            where T : RecyclerView
        {
            // The helper is attached to the view but not returned, so the caller keeps no handle
            // with which to detach it later.
            var itemTouchHelper = new ItemTouchHelper(callback);
            itemTouchHelper.AttachToRecyclerView(recyclerView);
            return recyclerView;
        }

        public static T HasFixedSize<T>(this T recyclerView, bool fixedSize = true)
            where T : RecyclerView
        {
            recyclerView.HasFixedSize = fixedSize;
            return recyclerView;
        }
    }
}
