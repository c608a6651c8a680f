/*
 * Drives the connect-and-login flow end to end against an in-process server that AppHarness
 * starts, then checks the screens, alerts, login session and server state. Each test starts its
 * own harness and disposes it with await using, so server orders and device registrations are
 * fresh in every test. OpenLogin connects with the server's QR data and then opens the login
 * screen. WaitForOrders waits until the orders screen has at least one order. A login happens
 * through typed PIN digits, a fast-connect link, a direct service call or the biometric path.
 */
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using Waiter.Mobile.Core.Application;
using Waiter.Mobile.Core.Application.Exceptions;
using Waiter.Mobile.Core.UI.Pages.Begin;
using Waiter.Mobile.Core.UI.Pages.ConnectedToOrganizationPage;
using Waiter.Mobile.Core.UI.Pages.FastConnect;
using Waiter.Mobile.Core.UI.Pages.Login;
using Waiter.Mobile.Core.UI.Pages.OrdersPage;
using Waiter.Shared.Resources;

namespace Waiter.Tests.Core;

public class ConnectAndLoginTests
{
    /// <summary>
    /// Id compared with each server order's user id to build the list of orders the fast-connect
    /// test expects on screen.
    /// </summary>
    static readonly Guid Alice = Guid.Parse("10000000-0000-4000-8000-000000000001");

    static async Task<OrdersViewModel> WaitForOrders(AppHarness app)
    {
        var orders = await app.WaitForScreen<OrdersViewModel>();
        // The orders screen can appear before its list loads, so this polls every 25 ms up to 200
        // times, about 5 seconds. It returns even if the list is still empty and leaves the
        // failure to the caller's assertions.
        for (var i = 0; i < 200 && orders.Orders.Count == 0; i++)
            await Task.Delay(25);
        return orders;
    }

    static async Task<LoginViewModel> OpenLogin(AppHarness app)
    {
        // The login screen needs a saved terminal, so connecting with the server's QR payload has
        // to happen first.
        await app.Resolve<IBeginViewModelService>().ConnectToTerminal(app.ServerQr);
        await app.Resolve<IMvxNavigationService>().Navigate<LoginViewModel>();
        return await app.WaitForScreen<LoginViewModel>();
    }

    [Fact]
    public async Task Fast_connect_link_logs_the_waiter_in_and_lists_their_orders()
    {
        await using var app = await AppHarness.Start();

        // A link without a port shows the error and stays on the page.
        await app.Resolve<IMvxNavigationService>().Navigate<FastConnectViewModel, string>($"waiter://fast-connect?host={app.Server.Address.Host}&pin=1234");
        // Alerts arrive asynchronously, so this polls up to 200 × 25 ms for the first one before
        // asserting there is exactly one.
        for (var i = 0; i < 200 && app.Alerts.Count == 0; i++)
            await Task.Delay(25);
        Assert.Single(app.Alerts);
        Assert.IsType<FastConnectViewModel>(app.CurrentScreen);

        // The same link with the port added succeeds. It connects and logs in with PIN 1234 in one
        // step and ends on the orders screen.
        await app.Resolve<IMvxNavigationService>().Navigate<FastConnectViewModel, string>(
            $"waiter://fast-connect?host={app.Server.Address.Host}&port={app.Server.Address.Port}&pin=1234");
        var orders = await WaitForOrders(app);

        var session = app.Resolve<ILoginSession>();
        Assert.Equal("Alice Walker", session.User.Name);
        Assert.Equal("en-US", session.Configuration.Region.Culture.Name);
        Assert.Equal(2, session.Sections.Count);
        Assert.True(session.Coperto.Enabled);
        // The expected list is the server's orders for that user, sorted ascending, so the screen
        // must show exactly those numbers in that order.
        var expected = app.Server.State.Orders.Where(x => x.User.Id == Alice).Select(x => x.Number).Order();
        Assert.Equal(expected, orders.Orders.Select(x => x.Number));
        // Logging in registered exactly one device, carrying the harness's push token.
        Assert.Equal("phone-token", Assert.Single(app.Server.State.Devices).Value.FcmToken);
    }

    [Fact]
    public async Task Connecting_by_address_then_typing_a_pin_opens_the_orders()
    {
        await using var app = await AppHarness.Start();
        // With no saved terminal, app start opens the begin screen, where the address and port are
        // typed in.
        await app.Resolve<IMvxAppStart>().StartAsync();

        var begin = await app.WaitForScreen<BeginViewModel>();
        begin.Address = app.Server.Address.Host;
        begin.Port = app.Server.Address.Port.ToString();
        await begin.ConnectCommand.ExecuteAsync();
        await (await app.WaitForScreen<ConnectedToOrganizationViewModel>()).OpenLoginPageCommand.ExecuteAsync();
        var login = await app.WaitForScreen<LoginViewModel>();
        // Each digit runs as its own command. The fourth digit of 2345 submits the login without a
        // separate confirm step.
        foreach (var digit in "2345")
            await login.DigitCommand.ExecuteAsync(digit.ToString());

        var orders = await WaitForOrders(app);
        Assert.All(orders.Orders, x => Assert.Equal("Bob Miller", x.User.Name));
        // A successful PIN login turns biometric login on for later visits.
        Assert.True(login.IsBiometricLoginEnabled());
    }

    [Fact]
    public async Task A_wrong_pin_shows_the_apps_error_and_clears_the_dots()
    {
        await using var app = await AppHarness.Start();
        await app.Resolve<IBeginViewModelService>().ConnectToTerminal(app.ServerQr);

        // Called directly, the service throws on a wrong PIN. The screen path below turns the same
        // failure into an alert instead.
        await Assert.ThrowsAsync<WrongUserPinException>(() => app.Resolve<ILoginViewModelService>().Login("0000"));

        // A terminal is now saved, so app start lands on the login screen.
        await app.Resolve<IMvxAppStart>().StartAsync();
        var login = await app.WaitForScreen<LoginViewModel>();
        foreach (var digit in "9999")
            await login.DigitCommand.ExecuteAsync(digit.ToString());

        Assert.Equal(Translate.pincode_incorrect, Assert.Single(app.Alerts).Message);
        // After the failed attempt every dot is empty again, ready for a new PIN.
        Assert.All(login.Dots, x => Assert.False(x.HasValue));
        Assert.Same(login, app.CurrentScreen);
        // No PIN login has succeeded, so biometric login stays off.
        Assert.False(login.IsBiometricLoginEnabled());
    }

    [Fact]
    public async Task Pin_dots_follow_typing_and_deleting()
    {
        await using var app = await AppHarness.Start();
        var login = await OpenLogin(app);

        // Trace: 1 and 2 fill two dots, and three deletes empty them. The third delete, on an
        // empty PIN, changes nothing and doesn't throw. Then 3 fills the first dot, leaving one
        // filled dot out of four.
        await login.DigitCommand.ExecuteAsync("1");
        await login.DigitCommand.ExecuteAsync("2");
        login.DeleteCommand.Execute();
        login.DeleteCommand.Execute();
        login.DeleteCommand.Execute();
        await login.DigitCommand.ExecuteAsync("3");

        Assert.Equal([true, false, false, false], login.Dots.Select(x => x.HasValue));
        Assert.Equal('3', login.Dots[0].Symbol);
    }

    [Fact]
    public async Task Biometric_login_uses_the_pin_of_the_last_login()
    {
        await using var app = await AppHarness.Start();
        var login = await OpenLogin(app);
        foreach (var digit in "3456")
            await login.DigitCommand.ExecuteAsync(digit.ToString());
        await app.WaitForScreen<OrdersViewModel>();

        // Returning to login after a successful PIN login offers biometrics. Approving them logs
        // in with the stored 3456 without any typing.
        await app.Resolve<IMvxNavigationService>().Navigate<LoginViewModel>();
        var again = await app.WaitForScreen<LoginViewModel>();
        Assert.True(again.IsBiometricLoginEnabled());
        await again.BiometricLoginApproved();

        Assert.IsType<OrdersViewModel>(app.CurrentScreen);
        Assert.Equal("Carol Davis", app.Resolve<ILoginSession>().User.Name);
    }

    [Fact]
    public async Task Start_opens_login_once_a_terminal_is_saved_and_connecting_fails_on_no_terminal()
    {
        await using var app = await AppHarness.Start();
        // The test relies on nothing answering at port 1 of the loopback address, so connecting
        // there fails.
        var unreachable = new Uri("http://127.0.0.1:1");

        // A list that holds only the failing address throws and saves no terminal, so app start
        // stays on the begin screen.
        await Assert.ThrowsAnyAsync<Exception>(() => app.Resolve<IBeginViewModelService>().ConnectToTerminal(new([unreachable])));
        await app.Resolve<IMvxAppStart>().StartAsync();
        Assert.IsType<BeginViewModel>(app.CurrentScreen);

        // A failing first address doesn't stop the connection when a reachable one follows it. The
        // terminal saved this time makes app start open the login screen.
        await app.Resolve<IBeginViewModelService>().ConnectToTerminal(new([unreachable, app.Server.Address]));
        await app.Resolve<IMvxAppStart>().StartAsync();
        Assert.IsType<LoginViewModel>(app.CurrentScreen);
    }
}
