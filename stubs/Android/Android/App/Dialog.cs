// Stand-in for the Android SDK (no Android here): android.app.Dialog, a window over an activity; open ones are in Phone.Dialogs.
using Android.Content;
using Android.StandIn;
using Android.Views;
using Android.Widget;

namespace Android.App;

public class Dialog : Java.Lang.Object, IDialogInterface
{
    private readonly FrameLayout _content;
    private IDialogInterfaceOnCancelListener? _cancelListener;
    private IDialogInterfaceOnDismissListener? _dismissListener;
    private bool _cancelable = true;

    public Dialog(Context context)
    {
        Context = context;
        _content = new FrameLayout(context) { Id = Activity.ContentId };
        Window = new Window(_content);
    }

    public event EventHandler? CancelEvent;

    public event EventHandler? DismissEvent;

    public Context Context { get; }

    public Window Window { get; }

    public bool IsShowing { get; private set; }

    public void SetCancelable(bool flag) => _cancelable = flag;

    public void SetOnCancelListener(IDialogInterfaceOnCancelListener? listener) => _cancelListener = listener;

    public void SetOnDismissListener(IDialogInterfaceOnDismissListener? listener) => _dismissListener = listener;

    public virtual void SetContentView(View view)
    {
        _content.RemoveAllViews();
        _content.AddView(view);
    }

    public T? FindViewById<T>(int id)
        where T : View
        => Window.DecorView.FindViewById<T>(id);

    /// <summary>
    /// Any context may show a dialog in this stub, unlike Android, which throws a BadTokenException
    /// when the context has no activity window.
    /// </summary>
    public virtual void Show() => MainThread.Run(() =>
    {
        if (!IsShowing)
        {
            IsShowing = true;
            Phone.OpenDialogs.Add(this);
        }
    });

    public void Dismiss() => MainThread.Run(() =>
    {
        if (IsShowing)
        {
            IsShowing = false;
            Phone.OpenDialogs.Remove(this);
            DismissEvent?.Invoke(this, EventArgs.Empty);
            _dismissListener?.OnDismiss(this);
        }
    });

    public void Cancel() => MainThread.Run(() =>
    {
        CancelEvent?.Invoke(this, EventArgs.Empty);
        _cancelListener?.OnCancel(this);
        Dismiss();
    });

    /// <summary>Back on a cancelable dialog cancels it; on another one it does nothing.</summary>
    internal void OnBackPressed()
    {
        if (_cancelable)
        {
            Cancel();
        }
    }
}
