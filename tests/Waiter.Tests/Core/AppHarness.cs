/*
 * Starts the app's core in-process against a fresh plugin server, with the harness taking the
 * platform's part. It registers itself in a new IoC container as the view presenter, alert display
 * and notification generator before App().Initialize runs, so the screens and alerts the app shows
 * land in its lists. The settings folder and the device registry address are passed through
 * environment variables set first. These and the container are process-wide. Dispose removes the
 * device, stops the server and deletes the folder, in that order.
 */
using System.Globalization;
using Arbus.Network;
using MvvmCross;
using MvvmCross.IoC;
using MvvmCross.Navigation;
using MvvmCross.Presenters;
using MvvmCross.ViewModels;
using PluginServer;
using Waiter.Mobile.Core;
using Waiter.Mobile.Core.Infrastructure.Notifications;
using Waiter.Mobile.Core.Infrastructure.Notifications.PushNotifications.External;
using Waiter.Mobile.Core.Infrastructure.Notifications.PushNotifications.Local;
using Waiter.Mobile.Core.UI.AlertDialog;
using Waiter.Shared.Domain;
using Waiter.Shared.Network.DTO.MobileNotifications;

namespace Waiter.Tests.Core;

/// <summary>
/// The app as the platform's setup starts it, against the plugin server started in-process: the
/// test plays the platform's part (screens, alerts, the push token).
/// </summary>
public sealed class AppHarness : IMvxViewPresenter, IAlertDisplay, INotificationsGenerator, IAsyncDisposable
{
    /// <summary>
    /// A fresh temporary folder for each harness, so no settings carry over from another test; it
    /// is deleted on dispose.
    /// </summary>
    private readonly string _dataFolder = Directory.CreateTempSubdirectory("waiter-").FullName;

    private AppHarness(PluginServerHost server)
    {
        Server = server;
        // The phone's language.
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.DefaultThreadCurrentUICulture = CultureInfo.CurrentUICulture = new CultureInfo("en-US");
        // Both variables are set before the container and App().Initialize below.
        Environment.SetEnvironmentVariable("WAITER_DATA_DIR", _dataFolder);
        Environment.SetEnvironmentVariable("WAITER_DEVICE_REGISTRY", server.Address.ToString().TrimEnd('/'));

        var ioc = new MvxIoCContainer();
        // Replaces any earlier harness' container; the container is one of the process-wide things
        // that keep tests from running in parallel.
        Mvx.IoCProvider = ioc;
        ioc.LazyConstructAndRegisterSingleton<IMvxNavigationService, MvxNavigationService>();
        // Registered before App().Initialize runs.
        ioc.RegisterSingleton<IMvxViewPresenter>(this);
        ioc.RegisterSingleton<IAlertDisplay>(this);
        ioc.RegisterSingleton<INotificationsGenerator>(this);
        // The factory runs when the service is resolved, so IHttpClientContext only has to be
        // registered by then.
        ioc.RegisterSingleton<IExternalPushNotifications>(() => new PhonePushNotifications(ioc.Resolve<IHttpClientContext>()));
        new App().Initialize();
    }

    public PluginServerHost Server { get; }

    public List<IMvxViewModel> Screens { get; } = [];

    public List<Alert> Alerts { get; } = [];

    /// <summary>
    /// The user's answer to every alert.
    /// </summary>
    public Alert.Choice AlertAnswer { get; set; } = Alert.Choice.Positive;

    /// <summary>
    /// The last screen shown, or null before any is shown.
    /// </summary>
    public IMvxViewModel? CurrentScreen => Screens.LastOrDefault();

    public static async Task<AppHarness> Start() => new(await PluginServerHost.StartAsync());

    /// <summary>
    /// The QR the app would scan to connect, holding only this server's address.
    /// </summary>
    public ConnectQr ServerQr => new([Server.Address]);

    public T Resolve<T>() where T : class => Mvx.IoCProvider!.Resolve<T>();

    public async Task<T> WaitForScreen<T>() where T : class, IMvxViewModel
    {
        // Polls up to 200 times, 25 ms apart (about five seconds); IsType then fails, naming the
        // screen found.
        for (var i = 0; i < 200 && CurrentScreen is not T; i++)
            await Task.Delay(25);
        return Assert.IsType<T>(CurrentScreen);
    }

    Task<bool> IMvxViewPresenter.Show(IMvxViewModel viewModel)
    {
        // Screens stack in the order shown, and ViewAppeared is called at once because there is no
        // real view to appear.
        Screens.Add(viewModel);
        viewModel.ViewAppeared();
        return Task.FromResult(true);
    }

    /// <summary>
    /// Answers whether the screen was in the list at all.
    /// </summary>
    Task<bool> IMvxViewPresenter.Close(IMvxViewModel viewModel) => Task.FromResult(Screens.Remove(viewModel));

    Task<bool> IMvxViewPresenter.ChangePresentation(MvxPresentationHint hint) => Task.FromResult(true);

    Task<Alert.Choice> IAlertDisplay.Show(Alert alert)
    {
        Alerts.Add(alert);
        // Every alert is answered at once with AlertAnswer.
        return Task.FromResult(AlertAnswer);
    }

    // The harness' phone shows no notifications.
    void INotificationsGenerator.GenerateDishesOutOfStockNotification(IReadOnlyList<string> dishes) { }

    void INotificationsGenerator.GenerateDishesRunningOutNotification(IReadOnlyList<string> dishes) { }

    void INotificationsGenerator.GenerateDishesBackInStockNotification(IReadOnlyList<string> dishes) { }

    void INotificationsGenerator.GenerateDishesReadyNotification(int tableNumber, Guid tableId, IReadOnlyList<DishesReadyNotificationDto.ReadyDish> dishes) { }

    public async ValueTask DisposeAsync()
    {
        // The waiter's session ends before the server stops, so the app does not keep calling it.
        Resolve<ILocalPushNotifications>().RemoveDevice();
        await Server.DisposeAsync();
        // The folder is deleted last, once the server has stopped.
        Directory.Delete(_dataFolder, true);
    }

    /// <summary>
    /// The phone's push messaging, which gives the app its token.
    /// </summary>
    private class PhonePushNotifications(IHttpClientContext httpContext) : ExternalPushNotifications(httpContext)
    {
        public override FcmPlatform FcmPlatform => FcmPlatform.FcmAndroid;

        /// <summary>
        /// The token handed to the app is always "phone-token".
        /// </summary>
        public override Task<string> GetFcmToken() => Task.FromResult("phone-token");
    }
}
