/*
 * Logs in with the PIN, then fills the session step by step: configuration, sections, the menu and
 * coperto. Finally it registers the device for external and local push notifications, using ids
 * from the new configuration. The steps run in order; if one throws, the later ones never run and
 * the session keeps whatever was already set.
 */
using Waiter.Mobile.Core.Application;
using Waiter.Mobile.Core.Application.MenuRepositoryManager;
using Waiter.Mobile.Core.Infrastructure.Network.Plugin;
using Waiter.Mobile.Core.Infrastructure.Network.Plugin.Endpoints;
using Waiter.Mobile.Core.Infrastructure.Notifications.PushNotifications.External;
using Waiter.Mobile.Core.Infrastructure.Notifications.PushNotifications.Local;

namespace Waiter.Mobile.Core.UI.Pages.Login;

public class LoginViewModelService(
    IPluginHttpContext pluginHttpContext,
    LoginSession loginSession,
    IMenuService menuService,
    IExternalPushNotifications externalPushNotifications,
    ILocalPushNotifications localPushNotifications) : ILoginViewModelService
{
    public async Task Login(string pin)
    {
        var user = await pluginHttpContext.RunEndpoint(new LoginEndpoint(pin)).ConfigureAwait(false);
        // The user is set first: the requests below are made on the waiter's behalf.
        loginSession.User = user;
        loginSession.Configuration = await pluginHttpContext.RunEndpoint(new GetConfigurationEndpoint()).ConfigureAwait(false);
        loginSession.Sections = await pluginHttpContext.RunEndpoint(new GetSectionsEndpoint()).ConfigureAwait(false);
        await menuService.UpdateMenu().ConfigureAwait(false);
        loginSession.Coperto = await pluginHttpContext.RunEndpoint(new GetCopertoEndpoint()).ConfigureAwait(false);
        // Loaded again when first needed, from the restaurant of this login.
        loginSession.DeletionReasons = null;

        // Needs the configuration loaded above for its department id; the local registration below
        // uses its plugin version.
        externalPushNotifications.RegisterDevice(user, loginSession.Configuration.DepartmentId);
        localPushNotifications.RegisterDeviceIfSupports(user, loginSession.Configuration.PluginVersion);
    }
}
