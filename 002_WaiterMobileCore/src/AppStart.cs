using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using Waiter.Mobile.Core.Application.OrganizationConnectionRepository;
using Waiter.Mobile.Core.UI.Pages.Begin;
using Waiter.Mobile.Core.UI.Pages.Login;

namespace Waiter.Mobile.Core;

/// <summary>
/// The first page: the login page when the phone is connected to a terminal, else the page that
/// connects it.
/// </summary>
public class AppStart(IMvxNavigationService navigationService, IOrganizationConnectionService connectionService) : IMvxAppStart
{
    public void Start(object? hint = null) => _ = StartAsync(hint);

    public Task StartAsync(object? hint = null) => connectionService.IsConnected
        ? navigationService.Navigate<LoginViewModel>()
        : navigationService.Navigate<BeginViewModel>();
}
