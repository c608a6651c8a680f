// Stand-in for the Android SDK (no Android here): android.content.DialogInterface and its listeners. Its tiny types share this file.
namespace Android.Content;

public interface IDialogInterface
{
    void Cancel();

    void Dismiss();
}

public interface IDialogInterfaceOnCancelListener
{
    void OnCancel(IDialogInterface? dialog);
}

public interface IDialogInterfaceOnDismissListener
{
    void OnDismiss(IDialogInterface? dialog);
}

/// <summary>Which is -1 for the positive button, -2 for the negative one, -3 for the neutral one.</summary>
public class DialogClickEventArgs : EventArgs
{
    public DialogClickEventArgs(int which) => Which = which;

    public int Which { get; }
}
