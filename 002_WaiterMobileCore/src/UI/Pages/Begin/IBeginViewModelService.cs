using Waiter.Shared.Domain;

namespace Waiter.Mobile.Core.UI.Pages.Begin;

public interface IBeginViewModelService
{
    /// <summary>
    /// Reaches the terminal at one of the code's addresses and keeps the connection.
    /// </summary>
    Task ConnectToTerminal(ConnectQr connectQr);
}
