using Android.Views;
using MvvmCross.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView;

namespace WaiterAndroid.UI.SeedWork.RecyclerView;

/// <summary>
/// The holder of an async cell; the cell's bindings go into its binding context once the layout is inflated.
/// </summary>
public class AsyncRecyclerViewHolder : MvxRecyclerViewHolder
{
    public AsyncRecyclerViewHolder(View itemView, IMvxBindingContext context) : base(itemView, context)
    {
    }
}
