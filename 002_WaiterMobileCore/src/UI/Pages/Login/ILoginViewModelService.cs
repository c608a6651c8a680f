namespace Waiter.Mobile.Core.UI.Pages.Login;

public interface ILoginViewModelService
{
    /// <summary>
    /// Logs the waiter in with the PIN and fills the login session; a wrong PIN throws
    /// WrongUserPinException.
    /// </summary>
    Task Login(string pin);
}
