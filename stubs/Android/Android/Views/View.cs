// Stand-in for the Android SDK (no Android here): android.view.View, a plain object holding what the app sets and reads.
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Util;

namespace Android.Views;

public class View : Java.Lang.Object
{
    public const int NoId = -1;

    private IOnClickListener? _onClickListener;
    private EventHandler? _click;
    private EventHandler<LongClickEventArgs>? _longClick;

    public View(Context context)
        : this(context, null)
    {
    }

    public View(Context context, IAttributeSet? attrs)
        : this(context, attrs, 0)
    {
    }

    public View(Context context, IAttributeSet? attrs, int defStyleAttr)
        : this(context, attrs, defStyleAttr, 0)
    {
    }

    public View(Context context, IAttributeSet? attrs, int defStyleAttr, int defStyleRes) => Context = context;

    protected View(nint javaReference, JniHandleOwnership transfer)
        : base(javaReference, transfer)
        => Context = Android.App.Application.Context;

    /// <summary>A view with a click handler is clickable, as with SetOnClickListener.</summary>
    public event EventHandler? Click
    {
        add
        {
            _click += value;
            Clickable = true;
        }

        remove => _click -= value;
    }

    /// <summary>A view with a long click handler is long-clickable.</summary>
    public event EventHandler<LongClickEventArgs>? LongClick
    {
        add
        {
            _longClick += value;
            LongClickable = true;
        }

        remove => _longClick -= value;
    }

    public Context Context { get; }

    public bool LongClickable { get; set; }

    public ViewGroup.LayoutParams? LayoutParameters { get; set; }

    public int MinimumHeight { get; private set; }

    /// <summary>Nothing lays out: every view sits at 0, 0 with no size.</summary>
    public int Left => 0;

    public int Right => 0;

    public int Bottom => 0;

    public int Id { get; set; } = NoId;

    public ViewGroup? Parent { get; internal set; }

    public ViewStates Visibility { get; set; }

    public bool Enabled { get; set; } = true;

    public bool Clickable { get; set; }

    public bool IsFocused { get; private set; }

    public Java.Lang.Object? Tag { get; set; }

    public float Alpha { get; set; } = 1f;

    public Drawable? Background { get; set; }

    public int PaddingLeft { get; private set; }

    public int PaddingTop { get; private set; }

    public int PaddingRight { get; private set; }

    public int PaddingBottom { get; private set; }

    /// <summary>The root of the tree the view is in: a window's decor view once it is attached.</summary>
    public View RootView => Parent?.RootView ?? this;

    /// <summary>Set on a window's decor view; a view is attached when its root has one.</summary>
    internal IBinder? OwnWindowToken { get; set; }

    public IBinder? WindowToken => RootView.OwnWindowToken;

    /// <summary>True when this view and all its parents are visible and the tree is in a window.</summary>
    public bool IsShown => Visibility == ViewStates.Visible && (Parent?.IsShown ?? OwnWindowToken != null);

    public void SetOnClickListener(IOnClickListener? listener)
    {
        _onClickListener = listener;
        Clickable |= listener != null;
    }

    /// <summary>Runs the click listener and Click handlers; true when there was one.</summary>
    public virtual bool PerformClick()
    {
        var handled = _onClickListener != null || _click != null;
        _onClickListener?.OnClick(this);
        _click?.Invoke(this, EventArgs.Empty);
        return handled;
    }

    /// <summary>Runs the LongClick handlers; true when one handled it.</summary>
    public bool PerformLongClick()
    {
        var args = new LongClickEventArgs(_longClick != null);
        _longClick?.Invoke(this, args);
        return args.Handled;
    }

    /// <summary>The phone has no vibration motor: nothing happens.</summary>
    public bool PerformHapticFeedback(FeedbackConstants feedbackConstant) => true;

    public void SetMinimumHeight(int minHeight) => MinimumHeight = minHeight;

    /// <summary>Windows come and go on Android only: the phone never calls it.</summary>
    protected virtual void OnAttachedToWindow()
    {
    }

    /// <summary>Windows come and go on Android only: the phone never calls it.</summary>
    protected virtual void OnDetachedFromWindow()
    {
    }

    public View? FindViewById(int id) => id == NoId ? null : FindViewTraversal(id);

    /// <summary>Throws, as Android does, when the view of that id is of another type.</summary>
    public T? FindViewById<T>(int id)
        where T : View
        => FindViewById(id) switch
        {
            null => null,
            T view => view,
            var other => throw new InvalidCastException($"View {id} is a {other.GetType().FullName}, not a {typeof(T).FullName}."),
        };

    public virtual View? FindFocus() => IsFocused ? this : null;

    /// <summary>Takes the focus from whichever view of the same tree had it.</summary>
    public bool RequestFocus()
    {
        RootView.FindFocus()?.ClearFocus();
        IsFocused = true;
        return true;
    }

    public void ClearFocus() => IsFocused = false;

    public void SetBackgroundColor(Color color) => Background = new ColorDrawable(color);

    public void SetPadding(int left, int top, int right, int bottom)
        => (PaddingLeft, PaddingTop, PaddingRight, PaddingBottom) = (left, top, right, bottom);

    internal virtual View? FindViewTraversal(int id) => Id == id ? this : null;

    public interface IOnClickListener
    {
        void OnClick(View? v);
    }

    public class LongClickEventArgs(bool handled) : EventArgs
    {
        public bool Handled { get; set; } = handled;
    }
}
