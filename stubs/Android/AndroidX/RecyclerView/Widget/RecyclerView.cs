// Stand-in for AndroidX (no Android here): androidx.recyclerview.widget.RecyclerView. It makes and binds a view holder
// for every item of its adapter whenever the adapter is set or reports a change, and holds their item views as its
// children; nothing scrolls, recycles or lays out.
using Android.Content;
using Android.StandIn;
using Android.Util;
using Android.Views;

namespace AndroidX.RecyclerView.Widget;

public class RecyclerView : ViewGroup
{
    private readonly List<ViewHolder> _holders = new();
    private readonly List<ItemDecoration> _decorations = new();
    private Adapter? _adapter;
    private LayoutManager? _layout;

    public RecyclerView(Context context)
        : this(context, null)
    {
    }

    public RecyclerView(Context context, IAttributeSet? attrs)
        : this(context, attrs, 0)
    {
    }

    public RecyclerView(Context context, IAttributeSet? attrs, int defStyle)
        : base(context, attrs, defStyle)
    {
    }

    public bool HasFixedSize { get; set; }

    public virtual void SetAdapter(Adapter? adapter)
    {
        _adapter?.Observers.Remove(this);
        _adapter = adapter;
        adapter?.Observers.Add(this);
        Refresh();
    }

    public Adapter? GetAdapter() => _adapter;

    public virtual void SetLayoutManager(LayoutManager? layout) => _layout = layout;

    public LayoutManager? GetLayoutManager() => _layout;

    public void AddItemDecoration(ItemDecoration decor) => _decorations.Add(decor);

    internal void Refresh() => MainThread.Run(() =>
    {
        foreach (var holder in _holders)
        {
            _adapter?.OnViewRecycled(holder);
        }

        _holders.Clear();
        RemoveAllViews();
        for (var position = 0; _adapter != null && position < _adapter.ItemCount; position++)
        {
            var viewType = _adapter.GetItemViewType(position);
            var holder = _adapter.OnCreateViewHolder(this, viewType);
            (holder.ItemViewType, holder.AdapterPosition) = (viewType, position);
            _adapter.OnBindViewHolder(holder, position);
            _holders.Add(holder);
            AddView(holder.ItemView);
        }
    });

    public abstract class Adapter : Java.Lang.Object
    {
        public abstract int ItemCount { get; }

        internal List<RecyclerView> Observers { get; } = new();

        public abstract ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType);

        public abstract void OnBindViewHolder(ViewHolder holder, int position);

        public virtual int GetItemViewType(int position) => 0;

        /// <summary>The holder's item view leaves the screen.</summary>
        public virtual void OnViewRecycled(Java.Lang.Object holder)
        {
        }

        public void NotifyDataSetChanged() => Observers.ToList().ForEach(r => r.Refresh());
    }

    public abstract class ViewHolder : Java.Lang.Object
    {
        protected ViewHolder(View itemView) => ItemView = itemView;

        public View ItemView { get; }

        public int ItemViewType { get; internal set; }

        public int AdapterPosition { get; internal set; } = -1;
    }

    public abstract class LayoutManager : Java.Lang.Object
    {
    }

    /// <summary>Decorations draw: nothing happens.</summary>
    public abstract class ItemDecoration : Java.Lang.Object
    {
    }
}
