using MvvmCross.Commands;
using Waiter.Mobile.Core.UI.Pages.Login;
using Waiter.Mobile.Core.UI.SeedWork.ViewModels;

namespace Waiter.Mobile.Core.UI.Pages.ConnectedToOrganizationPage;

/// <summary>
/// Welcome after the phone has connected to the terminal; it goes on to the login page.
/// </summary>
public class ConnectedToOrganizationViewModel : ViewModel<object?>
{
    public MvxAsyncCommand OpenLoginPageCommand => new(() => NavigationService.Navigate<LoginViewModel>());
}
