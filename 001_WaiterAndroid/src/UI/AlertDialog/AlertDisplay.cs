using Android.App;
using Android.Content;
using Microsoft.Maui.ApplicationModel;
using Waiter.Mobile.Core.UI.AlertDialog;

namespace WaiterAndroid.UI.AlertDialog;

/// <summary>
/// Shows an app alert as a dialog over the current screen: the positive, negative and cancel buttons
/// are the dialog's positive, negative and neutral ones; dismissing it answers Cancel.
/// </summary>
public class AlertDisplay : IAlertDisplay
{
    public Task<Alert.Choice> Show(Alert alert)
    {
        var choice = new TaskCompletionSource<Alert.Choice>();
        Platform.CurrentActivity!.RunOnUiThread(() =>
        {
            var builder = new Android.App.AlertDialog.Builder(Platform.CurrentActivity)
                .SetTitle(alert.Title)
                .SetMessage(alert.Message)
                .SetOnCancelListener(new CancelListener(choice));
            foreach (var button in alert.Buttons)
            {
                EventHandler<DialogClickEventArgs> clicked = (_, _) => choice.TrySetResult(button.Choice);
                _ = button.Choice switch
                {
                    Alert.Choice.Positive => builder.SetPositiveButton(button.Text, clicked),
                    Alert.Choice.Negative => builder.SetNegativeButton(button.Text, clicked),
                    _ => builder.SetNeutralButton(button.Text, clicked)
                };
            }

            builder.Show();
        });
        return choice.Task;
    }

    private class CancelListener(TaskCompletionSource<Alert.Choice> choice) : Java.Lang.Object, IDialogInterfaceOnCancelListener
    {
        public void OnCancel(IDialogInterface? dialog) => choice.TrySetResult(Alert.Choice.Cancel);
    }
}
