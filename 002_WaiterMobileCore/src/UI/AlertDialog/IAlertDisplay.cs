namespace Waiter.Mobile.Core.UI.AlertDialog;

/// <summary>
/// Shows an alert on the screen; the platform registers it. A dialog dismissed without a button
/// answers <see cref="Alert.Choice.Cancel"/>.
/// </summary>
public interface IAlertDisplay
{
    Task<Alert.Choice> Show(Alert alert);
}
