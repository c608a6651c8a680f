// Stand-in for AndroidX (no Android here): androidx.recyclerview.widget.RecyclerView. It makes and binds a view holder
// for every item of its adapter whenever the adapter is set or reports a change, and holds their item views as its
// children; nothing scrolls, recycles, lays out or draws.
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
    private RecycledViewPool _pool = new();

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

    public void SetRecycledViewPool(RecycledViewPool? pool) => _pool = pool ?? new RecycledViewPool();

    public RecycledViewPool GetRecycledViewPool() => _pool;

    public int GetChildAdapterPosition(View child) => _holders.FirstOrDefault(h => h.ItemView == child)?.AdapterPosition ?? -1;

    /// <summary>Nothing scrolls: nothing happens.</summary>
    public void SmoothScrollToPosition(int position)
    {
    }

    /// <summary>
    /// Unlike AndroidX, where SetAdapter and NotifyDataSetChanged only ask for a layout and views
    /// are bound in a later layout pass, this rebinds at once as UI work. Each call recycles and
    /// drops every holder, then creates and binds a new one for every position, so no holder is
    /// reused.
    /// </summary>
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
        /// <summary>The item views stay the list's children: nothing happens.</summary>
        public virtual void RemoveAllViews()
        {
        }
    }

    /// <summary>Decorations draw: the phone never calls them.</summary>
    public abstract class ItemDecoration : Java.Lang.Object
    {
        public virtual void OnDraw(Android.Graphics.Canvas c, RecyclerView parent, State state)
        {
        }

        public virtual void GetItemOffsets(Android.Graphics.Rect outRect, View view, RecyclerView parent, State state)
        {
        }
    }

    public class State : Java.Lang.Object
    {
    }

    /// <summary>Keeps the caps it is given; nothing is recycled.</summary>
    public class RecycledViewPool : Java.Lang.Object
    {
        private readonly Dictionary<int, int> _max = new();

        public virtual void SetMaxRecycledViews(int viewType, int max) => _max[viewType] = max;

        public virtual void PutRecycledView(ViewHolder? scrap)
        {
        }

        public int GetRecycledViewCount(int viewType) => 0;

        public virtual void Clear() => _max.Clear();
    }
}
