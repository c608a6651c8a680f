// Stand-in for AndroidX (no Android here): androidx.recyclerview.widget layout managers, scroller, divider and item touch helper; nothing lays out, scrolls, draws or swipes. They share this file.
using Android.Content;
using Android.Graphics.Drawables;
using Android.Util;

namespace AndroidX.RecyclerView.Widget;

public class LinearLayoutManager : RecyclerView.LayoutManager
{
    public const int Horizontal = 0;
    public const int Vertical = 1;

    public LinearLayoutManager(Context? context)
        : this(context, Vertical, false)
    {
    }

    public LinearLayoutManager(Context? context, int orientation, bool reverseLayout)
        => Orientation = orientation;

    public int Orientation { get; }

    public bool RecycleChildrenOnDetach { get; set; }
}

public class GridLayoutManager : LinearLayoutManager
{
    public GridLayoutManager(Context? context, int spanCount)
        : base(context)
        => SpanCount = spanCount;

    public int SpanCount { get; set; }

    /// <summary>Spans only lay items out: nothing happens.</summary>
    public void SetSpanSizeLookup(SpanSizeLookup? spanSizeLookup)
    {
    }

    public abstract class SpanSizeLookup : Java.Lang.Object
    {
        public abstract int GetSpanSize(int position);
    }
}

/// <summary>Drags and swipes need touches: the callback is never called.</summary>
public class ItemTouchHelper : RecyclerView.ItemDecoration
{
    public ItemTouchHelper(Callback callback)
    {
    }

    public void AttachToRecyclerView(RecyclerView? recyclerView)
    {
    }

    public abstract class Callback : Java.Lang.Object
    {
    }

    public abstract class SimpleCallback : Callback
    {
        protected SimpleCallback(int dragDirs, int swipeDirs)
        {
        }
    }
}

public class LinearSmoothScroller : Java.Lang.Object
{
    public LinearSmoothScroller(Context? context)
    {
    }

    protected virtual float CalculateSpeedPerPixel(DisplayMetrics displayMetrics) => 25f / displayMetrics.Density;
}

public class DividerItemDecoration : RecyclerView.ItemDecoration
{
    public DividerItemDecoration(Context? context, int orientation)
    {
    }

    public Drawable? Drawable { get; set; }
}
