using Android.App;
using MvvmCross.Platforms.Android.Views;
using Waiter.Mobile.Core;
using WaiterAndroid.Infrastructure.Notifications;

namespace WaiterAndroid;

/// <summary>
/// The app's process: its start runs the setup once and makes the notification channels.
/// </summary>
[Application]
public class MainApplication : MvxAndroidApplication<Setup, App>
{
    public override void OnCreate()
    {
        base.OnCreate();
        NotificationChannels.Create(this);
    }
}
