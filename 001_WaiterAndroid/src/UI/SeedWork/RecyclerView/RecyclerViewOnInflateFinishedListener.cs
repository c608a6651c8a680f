using Android.Views;
using AndroidX.AsyncLayoutInflater.View;

namespace WaiterAndroid.UI.SeedWork.RecyclerView;

/// <summary>
/// Puts the inflated layout into its cell and binds it to the holder's item.
/// </summary>
public class RecyclerViewOnInflateFinishedListener : Java.Lang.Object, AsyncLayoutInflater.IOnInflateFinishedListener
{
    private readonly AsyncCell _cell;
    private readonly AsyncRecyclerViewHolder _viewHolder;

    public RecyclerViewOnInflateFinishedListener(AsyncCell cell, AsyncRecyclerViewHolder viewHolder)
    {
        _cell = cell;
        _viewHolder = viewHolder;
    }

    public void OnInflateFinished(View view, int resid, ViewGroup? parent)
    {
        _cell.AddView(view);
        _cell.BindViews(view, _viewHolder);
    }
}
