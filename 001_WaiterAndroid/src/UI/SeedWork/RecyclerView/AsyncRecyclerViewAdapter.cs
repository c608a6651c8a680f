using Android.Content;
using Android.Views;
using MvvmCross.Binding.BindingContext;
using ViewHolder = AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder;

namespace WaiterAndroid.UI.SeedWork.RecyclerView;

/// <summary>
/// An adapter whose rows are async cells: the cell of the item's view type is made at once and fills in with its
/// layout when inflation finishes.
/// </summary>
public abstract class AsyncRecyclerViewAdapter : AppRecyclerViewAdapter
{
    protected AsyncRecyclerViewAdapter(Action onDataSetChanged) : base(onDataSetChanged)
    {
    }

    public abstract AsyncCell GetAsyncCellForViewType(int viewType, Context context);

    public override ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
    {
        var cell = GetAsyncCellForViewType(viewType, parent.Context);
        var holder = new AsyncRecyclerViewHolder(cell, new MvxBindingContext());
        holder.Click += OnItemViewClick;
        holder.LongClick += OnItemViewLongClick;
        cell.Inflate(holder);
        return holder;
    }
}
