/*
 * Shows a text message as a long toast notification.
 */
namespace Waiter.Mobile.Core.UI.Toast;

public interface IToastService
{
    void ShowLong(string text);
}
