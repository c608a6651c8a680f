// Stand-in for AndroidX (no Android here): androidx.fragment.app.DialogFragment, a fragment shown in its own dialog window.
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;

namespace AndroidX.Fragment.App;

/// <summary>
/// Cancelable is read only when the dialog is made, so setting it later leaves that dialog as it
/// was, unlike AndroidX, whose setCancelable also updates a dialog already made.
/// </summary>
public class DialogFragment : Fragment, IDialogInterfaceOnCancelListener, IDialogInterfaceOnDismissListener
{
    private bool _destroyingView;

    public bool Cancelable { get; set; } = true;

    public Dialog? Dialog { get; private set; }

    public virtual Dialog OnCreateDialog(Bundle? savedInstanceState) => new(Activity!);

    public void Show(FragmentManager manager, string? tag) => manager.BeginTransaction().Add(this, tag).Commit();

    public void Dismiss() => Manager?.BeginTransaction().Remove(this).Commit();

    public virtual void OnCancel(IDialogInterface? dialog)
    {
    }

    /// <summary>A dialog closed by the user (back, a button) takes its fragment away.</summary>
    public virtual void OnDismiss(IDialogInterface? dialog)
    {
        if (!_destroyingView)
        {
            Dismiss();
        }
    }

    internal override View? PerformCreateView(LayoutInflater inflater, ViewGroup? container)
    {
        Dialog = OnCreateDialog(null);
        var view = base.PerformCreateView(inflater, null);
        if (view != null)
        {
            Dialog.SetContentView(view);
        }

        Dialog.SetCancelable(Cancelable);
        Dialog.SetOnCancelListener(this);
        Dialog.SetOnDismissListener(this);
        return view;
    }

    internal override void PerformStart()
    {
        base.PerformStart();
        Dialog?.Show();
    }

    internal override void PerformDestroyView()
    {
        _destroyingView = true;
        Dialog?.Dismiss();
        Dialog = null;
        _destroyingView = false;
        base.PerformDestroyView();
    }
}
