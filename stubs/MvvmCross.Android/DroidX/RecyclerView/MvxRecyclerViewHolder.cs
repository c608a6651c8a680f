// Stand-in for MvvmCross' AndroidX RecyclerView support (not served here): an item's view with its own binding context (the item is its data context).
using Android.Views;
using MvvmCross.Binding.BindingContext;

namespace MvvmCross.DroidX.RecyclerView;

public class MvxRecyclerViewHolder : AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder, IMvxBindingContextOwner
{
    public MvxRecyclerViewHolder(View itemView, IMvxBindingContext context)
        : base(itemView)
    {
        BindingContext = context;
        itemView.Click += (_, _) => Click?.Invoke(this, EventArgs.Empty);
        itemView.LongClick += (_, e) => LongClick?.Invoke(this, e);
    }

    public event EventHandler? Click;

    public event EventHandler<global::Android.Views.View.LongClickEventArgs>? LongClick;

    public IMvxBindingContext BindingContext { get; set; }

    public object? DataContext
    {
        get => BindingContext.DataContext;
        set => BindingContext.DataContext = value;
    }
}
