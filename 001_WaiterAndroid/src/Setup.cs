/*
 * Connects MvvmCross's Android start-up to the app's services. The log factory sends Microsoft
 * logging to the shared Serilog logger. The first-chance step fills the IoC container with the
 * platform's versions of the core's services, hooks remote config to the feature flags and hands
 * Firebase analytics to AppAnalytics. The target factories add the custom binding attributes that
 * layouts name.
 */
using Arbus.Network;
using Firebase.Analytics;
using Firebase.RemoteConfig;
using Microsoft.Extensions.Logging;
using MvvmCross.Binding.Bindings.Target.Construction;
using MvvmCross.IoC;
using MvvmCross.Platforms.Android.Core;
using Serilog.Extensions.Logging;
using Waiter.Mobile.Core;
using Waiter.Mobile.Core.Application;
using Waiter.Mobile.Core.Infrastructure.Analytics;
using Waiter.Mobile.Core.Infrastructure.Essentials;
using Waiter.Mobile.Core.Infrastructure.Logging;
using Waiter.Mobile.Core.Infrastructure.Notifications;
using Waiter.Mobile.Core.Infrastructure.Notifications.PushNotifications.External;
using Waiter.Mobile.Core.UI.AlertDialog;
using WaiterAndroid.Infrastructure;
using WaiterAndroid.Infrastructure.Analytics;
using WaiterAndroid.Infrastructure.Notifications;
using WaiterAndroid.Infrastructure.RemoteConfig;
using WaiterAndroid.UI.AlertDialog;
using WaiterAndroid.UI.MvxBindings;

namespace WaiterAndroid;

/// <summary>
/// Joins the platform to the app: logging to the log files, the platform's services, and the
/// target bindings the layouts use.
/// </summary>
public class Setup : MvxAndroidSetup<App>
{
    /// <summary>
    /// Every ILogger the framework or the app resolves writes through AppLogger's Serilog logger.
    /// </summary>
    protected override ILoggerFactory CreateLogFactory() => new SerilogLoggerFactory(AppLogger.Logger);

    protected override void InitializeFirstChance(IMvxIoCProvider ioc)
    {
        // The base runs first, so MvvmCross's own services are registered before these are added.
        base.InitializeFirstChance(ioc);
        // Lazy singletons: each is built on its first resolve and then shared by every later
        // resolve.
        ioc.LazyConstructAndRegisterSingleton<DeviceInfo, AppDeviceInfo>();
        ioc.LazyConstructAndRegisterSingleton<IExternalPushNotifications, AppExternalPushNotifications>();
        ioc.LazyConstructAndRegisterSingleton<IAlertDisplay, AlertDisplay>();
        ioc.LazyConstructAndRegisterSingleton<INotificationsGenerator, NotificationsGenerator>();
        // Made now: it follows the phone's networks from the start.
        ioc.RegisterSingleton<INetworkMonitor>(new NetworkMonitor());
        // The listener runs on each remote config update and copies the flag into FeatureFlags;
        // nothing reads it here at start, so until the first update the flag keeps its earlier
        // value.
        FirebaseRemoteConfig.Instance.AddOnConfigUpdateListener(new RemoteConfigUpdateListener(() =>
            FeatureFlags.SearchResultsRelevantSortEnabled = FirebaseRemoteConfig.Instance.GetBoolean("search_results_relevant_sort_enabled")));
        // AppAnalytics gets the Firebase analytics instance for the application context.
        AppAnalytics.InitializeAnalyticsInstance(new AnalyticsInstance(FirebaseAnalytics.GetInstance(Android.App.Application.Context)));
    }

    protected override void FillTargetFactories(IMvxTargetBindingFactoryRegistry registry)
    {
        // The base registers MvvmCross's default targets first; the entries below only add to
        // them.
        base.FillTargetFactories(registry);
        // Each entry ties an attribute name used in a layout binding to a factory for that view
        // type, so the binding applies only to views of that type or its subclasses.
        registry.RegisterCustomBindingFactory<Android.Views.View>(ViewBackgroundColorBinding.AttributeName, view => new ViewBackgroundColorBinding(view));
        registry.RegisterCustomBindingFactory<Android.Views.View>(ViewBackgroundTintBinding.AttributeName, view => new ViewBackgroundTintBinding(view));
        registry.RegisterCustomBindingFactory<Android.Widget.TextView>(TextViewTextColorBinding.AttributeName, view => new TextViewTextColorBinding(view));
        registry.RegisterCustomBindingFactory<Android.Widget.TextView>(TextAppearanceMvxBinding.AttributeName, view => new TextAppearanceMvxBinding(view));
        registry.RegisterCustomBindingFactory<Android.Widget.TextView>(OrderItemVmIsDeletedBinding.AttributeName, view => new OrderItemVmIsDeletedBinding(view));
        registry.RegisterCustomBindingFactory<Android.Widget.ImageView>(ImageViewTintBinding.AttributeName, view => new ImageViewTintBinding(view));
        // MaterialCardView is a CardView, so this background binding applies to it as well as the
        // stroke width one below.
        registry.RegisterCustomBindingFactory<AndroidX.CardView.Widget.CardView>(CardBackgroundColorBinding.AttributeName, view => new CardBackgroundColorBinding(view));
        registry.RegisterCustomBindingFactory<Google.Android.Material.Card.MaterialCardView>(CardViewStrokeWidthBinding.AttributeName, view => new CardViewStrokeWidthBinding(view));
        registry.RegisterCustomBindingFactory<Com.Airbnb.Lottie.LottieAnimationView>(LottieAnimationBinding.AttributeName, view => new LottieAnimationBinding(view));
    }
}
