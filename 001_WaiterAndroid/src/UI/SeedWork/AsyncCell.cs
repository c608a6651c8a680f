/*
 * FrameLayout placeholder for a recycler item whose real layout is inflated off the main thread.
 * Inflate starts an AsyncLayoutInflater for LayoutId into this cell, with a listener that holds
 * both the cell and the view holder. Subclasses bind the inflated view in BindViews.
 * CreateBindingSet gives subclasses an MvvmCross fluent binding set targeting the view holder.
 */
using Android.Content;
using Android.Views;
using Android.Widget;
using AndroidX.AsyncLayoutInflater.View;
using MvvmCross.Binding.BindingContext;
using WaiterAndroid.Extensions;
using WaiterAndroid.UI.SeedWork.RecyclerView;

namespace WaiterAndroid.UI.SeedWork;

public abstract class AsyncCell : FrameLayout
{
    public abstract int LayoutId { get; }

    public abstract void BindViews(View view, AsyncRecyclerViewHolder viewHolder);

    /// <summary>
    /// The cell fills the width and wraps its content height, kept at least the given minimum height
    /// while empty.
    /// </summary>
    public AsyncCell(Context context, int minHeightResourceId) : this(context, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent) =>
        SetMinimumHeight(context.GetDimensionPixelSize(minHeightResourceId));

    public AsyncCell(Context context, int width, int height) : base(context)
    {
        Clickable = false;
        // Setting the layout params here gives the cell its size before its content has been
        // inflated.
        LayoutParameters = new ViewGroup.LayoutParams(width, height);
    }

    public void Inflate(AsyncRecyclerViewHolder viewHolder) => new AsyncLayoutInflater(Context).Inflate(LayoutId, this, new RecyclerViewOnInflateFinishedListener(this, viewHolder));

    protected static MvxFluentBindingDescriptionSet<AsyncRecyclerViewHolder, TSource> CreateBindingSet<TSource>(AsyncRecyclerViewHolder viewHolder) => viewHolder.CreateBindingSet<AsyncRecyclerViewHolder, TSource>();
}
