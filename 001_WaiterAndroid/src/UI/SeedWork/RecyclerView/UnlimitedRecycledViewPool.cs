/*
 * Keeps a recycled view pool from dropping views: each returned view first lifts its type's cap,
 * when needed, to one above the cached count, and _maxScrap mirrors the caps so they can be read
 * back.
 */
using Android.Util;
using AndroidX.RecyclerView.Widget;
using MvvmCross.DroidX.RecyclerView;

namespace WaiterAndroid.UI.SeedWork.RecyclerView;

public class UnlimitedRecycledViewPool: MvxRecyclerView.RecycledViewPool
{
    private readonly SparseIntArray _maxScrap = new();

    // https://stackoverflow.com/questions/35660899/unlimited-max-recycled-views-for-recyclerview-s-recycledviewpool
    public override void SetMaxRecycledViews(int viewType, int max)
    {
        _maxScrap.Put(viewType, max);
        base.SetMaxRecycledViews(viewType, max);
    }

    public override void PutRecycledView(MvxRecyclerView.ViewHolder? scrap)
    {
        var viewType = scrap?.ItemViewType;
        if (viewType.HasValue)
            UpdateMaxRecycledView(viewType.Value);
        base.PutRecycledView(scrap);
    }

    private void UpdateMaxRecycledView(int viewType)
    {
        var scrapHeapCount = GetRecycledViewCount(viewType);
        var maxScrap = _maxScrap.Get(viewType);
        // Example: 5 cached views and a cap of 5 give 6, so the cap becomes 6 before the view is
        // stored.
        var requestedMax = scrapHeapCount + 1;

        if (requestedMax > maxScrap)
            SetMaxRecycledViews(viewType, requestedMax);
    }

    public override void Clear()
    {
        base.Clear();
        _maxScrap.Clear();
    }
}
