/*
 * Tests the push notification rules: which plugin versions support local pushes, and how a login
 * registers the device on the server. It also checks that RemoveDevice deletes that registration.
 * Server-side registrations are keyed by department id and user id.
 */
using PluginServer;
using Waiter.Mobile.Core.Application;
using Waiter.Mobile.Core.Infrastructure.Notifications.PushNotifications.External;
using Waiter.Mobile.Core.Infrastructure.Notifications.PushNotifications.Local;
using Waiter.Mobile.Core.UI.Pages.Begin;
using Waiter.Mobile.Core.UI.Pages.Login;
using Waiter.Shared.Domain;

namespace Waiter.Tests.Core;

public class NotificationsTests
{
    /// <summary>
    /// Each pair sits just at and just below a family's minimum: 8.35 for 8.x, 7.7035 within 7.7xxx
    /// and 7.6035 within 7.6xxx.
    /// </summary>
    [Theory]
    [InlineData("8.35.0", true)]
    [InlineData("8.34.9", false)]
    [InlineData("7.7035.0", true)]
    [InlineData("7.7034.0", false)]
    [InlineData("7.6035.0", true)]
    [InlineData("7.6034.0", false)]
    public void Local_push_needs_a_plugin_version_of_its_family(string version, bool supported)
        => Assert.Equal(supported, LocalPushNotifications.IsPluginSupportsLocalPushNotifications(Version.Parse(version)));

    [Fact]
    public async Task Login_registers_the_device_and_removing_it_deletes_the_registration()
    {
        await using var app = await AppHarness.Start();
        await app.Resolve<IBeginViewModelService>().ConnectToTerminal(app.ServerQr);
        await app.Resolve<ILoginViewModelService>().Login("1234");
        var session = app.Resolve<ILoginSession>();

        // Registration finishes after the login returns, so the test polls until the server
        // records a device.
        for (var i = 0; i < 200 && app.Server.State.Devices.IsEmpty; i++)
            await Task.Delay(25);
        var device = Assert.Single(app.Server.State.Devices);
        Assert.Equal((session.Configuration.DepartmentId, session.User.Id), device.Key);
        Assert.Equal(new DeviceRegistration("phone-token", (int)FcmPlatform.FcmAndroid), device.Value);

        // The removal completes later and isn't awaited, so the test polls until the registration
        // is gone.
        app.Resolve<IExternalPushNotifications>().RemoveDevice(session.User, session.Configuration.DepartmentId);
        for (var i = 0; i < 200 && !app.Server.State.Devices.IsEmpty; i++)
            await Task.Delay(25);
        Assert.Empty(app.Server.State.Devices);
    }
}
