// Stand-in for MvvmCross' AndroidX RecyclerView support (not served here): an adapter over a bound collection, one bound item view per item.
using System.Collections;
using System.Collections.Specialized;
using System.Windows.Input;
using Android.Views;
using MvvmCross.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView.ItemTemplates;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using ViewHolder = AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder;

namespace MvvmCross.DroidX.RecyclerView;

/// <summary>
/// Follows an INotifyCollectionChanged source: every change rebuilds the item views. Each item view is inflated
/// from the template selector's layout with its local:MvxBind bound to the item; a tap runs ItemClick with the item,
/// a long tap ItemLongClick.
/// </summary>
public class MvxRecyclerAdapter : AndroidX.RecyclerView.Widget.RecyclerView.Adapter
{
    private IEnumerable? _itemsSource;

    public IMvxTemplateSelector? ItemTemplateSelector { get; set; }

    public virtual IEnumerable? ItemsSource
    {
        get => _itemsSource;
        set
        {
            // Setting the same source again still unsubscribes, resubscribes and reloads here.
            // MvvmCross' adapter skips that unless ReloadOnAllItemsSourceSets is set.
            if (_itemsSource is INotifyCollectionChanged old)
            {
                old.CollectionChanged -= OnCollectionChanged;
            }

            _itemsSource = value;
            if (value is INotifyCollectionChanged observed)
            {
                observed.CollectionChanged += OnCollectionChanged;
            }

            NotifyDataSetChanged();
        }
    }

    public ICommand? ItemClick { get; set; }

    public ICommand? ItemLongClick { get; set; }

    public override int ItemCount => _itemsSource?.Cast<object?>().Count() ?? 0;

    public virtual object? GetItem(int position) => _itemsSource switch
    {
        IList list => list[position],
        null => null,
        _ => _itemsSource.Cast<object?>().ElementAt(position),
    };

    public override int GetItemViewType(int position) => Selector.GetItemViewType(GetItem(position)!);

    public override ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
    {
        var context = new MvxBindingContext();
        var itemView = new Owner(context).BindingInflate(Selector.GetItemLayoutId(viewType), parent, false);
        var holder = new MvxRecyclerViewHolder(itemView, context);
        holder.Click += OnItemViewClick;
        holder.LongClick += OnItemViewLongClick;
        return holder;
    }

    protected virtual void OnItemViewClick(object? sender, EventArgs e) => Execute(ItemClick, ((MvxRecyclerViewHolder)sender!).DataContext);

    protected virtual void OnItemViewLongClick(object? sender, global::Android.Views.View.LongClickEventArgs e)
        => e.Handled = Execute(ItemLongClick, ((MvxRecyclerViewHolder)sender!).DataContext);

    private static bool Execute(ICommand? command, object? item)
    {
        if (command?.CanExecute(item) != true)
        {
            return false;
        }

        command.Execute(item);
        return true;
    }

    public override void OnBindViewHolder(ViewHolder holder, int position) => ((MvxRecyclerViewHolder)holder).DataContext = GetItem(position);

    public override void OnViewRecycled(Java.Lang.Object holder) => (holder as MvxRecyclerViewHolder)?.BindingContext.ClearAllBindings();

    private IMvxTemplateSelector Selector => ItemTemplateSelector ?? throw new InvalidOperationException("The adapter has no item template selector (local:MvxItemTemplate).");

    /// <summary>
    /// Every kind of change reloads the whole list here. MvvmCross' adapter turns Add, Remove, Move
    /// and Replace into item-range notifications instead.
    /// </summary>
    private void OnCollectionChanged(object? sender, NotifyCollectionChangedEventArgs e) => NotifyDataSetChanged();

    private sealed class Owner(IMvxBindingContext context) : IMvxBindingContextOwner
    {
        public IMvxBindingContext BindingContext { get; set; } = context;
    }
}
