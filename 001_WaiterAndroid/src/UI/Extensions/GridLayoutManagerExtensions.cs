/*
 * Installs a span size lookup on a grid layout manager and returns the manager for chaining, so
 * items can span differing column counts.
 */
using AndroidX.RecyclerView.Widget;

namespace WaiterAndroid.UI.Extensions
{
    public static class GridLayoutManagerExtensions
    {
        public static GridLayoutManager SpanSizeLookup(this GridLayoutManager layoutManager, GridLayoutManager.SpanSizeLookup spanSizeLookup)
        {
            layoutManager.SetSpanSizeLookup(spanSizeLookup);
            return layoutManager;
        }
    }
}
