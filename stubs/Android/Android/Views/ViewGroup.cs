// Stand-in for the Android SDK (no Android here): android.view.ViewGroup, a view holding child views.
using Android.Content;
using Android.Runtime;
using Android.StandIn;
using Android.Util;

namespace Android.Views;

public class ViewGroup : View
{
    private readonly List<View> _children = new();

    public ViewGroup(Context context)
        : this(context, null)
    {
    }

    public ViewGroup(Context context, IAttributeSet? attrs)
        : this(context, attrs, 0)
    {
    }

    public ViewGroup(Context context, IAttributeSet? attrs, int defStyleAttr)
        : this(context, attrs, defStyleAttr, 0)
    {
    }

    public ViewGroup(Context context, IAttributeSet? attrs, int defStyleAttr, int defStyleRes)
        : base(context, attrs, defStyleAttr, defStyleRes)
    {
    }

    protected ViewGroup(nint javaReference, JniHandleOwnership transfer)
        : base(javaReference, transfer)
    {
    }

    public event EventHandler<ChildViewAddedEventArgs>? ChildViewAdded;

    public event EventHandler<ChildViewRemovedEventArgs>? ChildViewRemoved;

    public int ChildCount => _children.Count;

    public View? GetChildAt(int index) => index >= 0 && index < _children.Count ? _children[index] : null;

    public void AddView(View? child) => AddView(child, -1);

    /// <summary>Index -1 adds at the end.</summary>
    public virtual void AddView(View? child, int index)
    {
        // Unlike Android, which gives a child without layout params default ones as it adds it,
        // this stub leaves the child's LayoutParameters as they were, so they may stay null.
        ArgumentNullException.ThrowIfNull(child);
        MainThread.Run(() =>
        {
            if (child.Parent != null)
            {
                throw new InvalidOperationException("The specified child already has a parent. Call RemoveView on the child's parent first.");
            }

            _children.Insert(index < 0 ? _children.Count : index, child);
            child.Parent = this;
            ChildViewAdded?.Invoke(this, new ChildViewAddedEventArgs(this, child));
        });
    }

    public virtual void RemoveView(View? view)
    {
        if (view == null)
        {
            return;
        }

        MainThread.Run(() =>
        {
            if (_children.Remove(view))
            {
                view.Parent = null;
                ChildViewRemoved?.Invoke(this, new ChildViewRemovedEventArgs(this, view));
            }
        });
    }

    public virtual void RemoveAllViews() => MainThread.Run(() =>
    {
        foreach (var child in _children.ToList())
        {
            RemoveView(child);
        }
    });

    public override View? FindFocus() => base.FindFocus() ?? _children.Select(c => c.FindFocus()).FirstOrDefault(f => f != null);

    internal override View? FindViewTraversal(int id)
        => base.FindViewTraversal(id) ?? _children.Select(c => c.FindViewTraversal(id)).FirstOrDefault(v => v != null);

    /// <summary>Layout animations are drawn: the phone never calls it.</summary>
    public Animations.LayoutAnimationController? LayoutAnimation { get; set; }

    /// <summary>
    /// The body is empty in this stub. In Android, the base method fills the child's
    /// LayoutAnimationParameters with count and index, creating them when null, so a subclass
    /// calling base gets nothing set here.
    /// </summary>
    protected virtual void AttachLayoutAnimationParameters(View? child, LayoutParams? @params, int index, int count)
    {
    }

    public class LayoutParams : Java.Lang.Object
    {
        public const int MatchParent = -1;
        public const int WrapContent = -2;

        public LayoutParams(int width, int height) => (Width, Height) = (width, height);

        public int Width { get; set; }

        public int Height { get; set; }

        public Animations.LayoutAnimationController.AnimationParameters? LayoutAnimationParameters { get; set; }
    }

    public class ChildViewAddedEventArgs : EventArgs
    {
        public ChildViewAddedEventArgs(View? parent, View? child)
        {
            Parent = parent;
            Child = child;
        }

        public View? Parent { get; }

        public View? Child { get; }
    }

    public class ChildViewRemovedEventArgs : EventArgs
    {
        public ChildViewRemovedEventArgs(View? parent, View? child)
        {
            Parent = parent;
            Child = child;
        }

        public View? Parent { get; }

        public View? Child { get; }
    }
}
