/*
 * Connects the app in one step from a deeplink passed as the navigation parameter. Once the view
 * appears, the link is URL-decoded and its host, port and pin query values are read. The app then
 * connects to the terminal, waits for a push token, logs in with the pin and opens the orders
 * page. Each step awaits the previous one, so an exception from any step skips the rest and goes
 * to ExceptionCatcher.
 */
using MvvmCross.Navigation;
using Waiter.Mobile.Core.Infrastructure;
using System.Web;
using Waiter.Mobile.Core.Infrastructure.Notifications.PushNotifications.External;
using Waiter.Mobile.Core.UI.Pages.Begin;
using Waiter.Mobile.Core.UI.Pages.Login;
using Waiter.Mobile.Core.UI.Pages.OrdersPage;
using Waiter.Mobile.Core.UI.SeedWork.ViewModels;
using Waiter.Shared.Domain;

namespace Waiter.Mobile.Core.UI.Pages.FastConnect;

public class FastConnectViewModel : ViewModel<string>
{
    public const string DeeplinkHintKey = "Deeplink";

    private readonly IBeginViewModelService _beginViewModelService;
    private readonly ILoginViewModelService _loginViewModelService;
    private readonly IMvxNavigationService _navigationService;
    private readonly IExternalPushNotifications _externalPushNotifications;

    public FastConnectViewModel(
        IBeginViewModelService beginViewModelService,
        ILoginViewModelService loginViewModelService,
        IMvxNavigationService navigationService,
        IExternalPushNotifications externalPushNotifications)
    {
        _beginViewModelService = beginViewModelService;
        _loginViewModelService = loginViewModelService;
        _navigationService = navigationService;
        _externalPushNotifications = externalPushNotifications;
    }

    /// <summary>
    /// ViewAppeared returns void, so the override is async void and relies on ExceptionCatcher for
    /// failures.
    /// </summary>
    public override async void ViewAppeared()
    {
        base.ViewAppeared();
        await ExceptionCatcher.CatchException(() => FastConnect(NavigationParameter)).ConfigureAwait(false);
    }

    private async Task FastConnect(string deeplink)
    {
        // The link is decoded first so that a link arriving fully encoded can be parsed as a Uri.
        deeplink = HttpUtility.UrlDecode(deeplink);

        var (host, port, pin) = ExtractConnectionData(deeplink);

        await ConnectToTerminal(host, port).ConfigureAwait(false);
        await EnsureFcmTokenIsAvailable().ConfigureAwait(false);
        await _loginViewModelService.Login(pin).ConfigureAwait(false);
        await _navigationService.Navigate<OrdersViewModel>().ConfigureAwait(false);
    }

    private static (string host, int port, string pin) ExtractConnectionData(string deeplink)
    {
        var uri = new Uri(deeplink);
        var param = HttpUtility.ParseQueryString(uri.Query);
        var host = param.Get("host");
        // int.Parse throws if port is missing or not a number, ending the connect; a missing host
        // or pin gives null instead.
        var port = int.Parse(param.Get("port"));
        var pin = param.Get("pin");
        return (host, port, pin);
    }

    private Task ConnectToTerminal(string host, int port)
    {
        var uri = ConnectQr.CreateUri(host, port);

        // The single address is wrapped as a one-entry ConnectQr, so the same connect path as a
        // scanned code is used.
        var connectQr = new ConnectQr([uri]);

        return _beginViewModelService.ConnectToTerminal(connectQr);
    }

    /// <summary>
    /// Polls up to 100 times, 100 ms apart, and returns as soon as the token is not blank.
    /// </summary>
    private async Task EnsureFcmTokenIsAvailable()
    {
        // Waits up to 10 s; without a token the login goes on and the device is not registered.
        for (var i = 0; i < 100 && string.IsNullOrWhiteSpace(await _externalPushNotifications.GetFcmToken().ConfigureAwait(false)); i++) await Task.Delay(100).ConfigureAwait(false);
    }
}
