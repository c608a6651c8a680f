using Android.App;
using MvvmCross.Platforms.Android.Views;
using Waiter.Mobile.Core;

namespace WaiterAndroid;

/// <summary>
/// The app's process: its start runs the setup once.
/// </summary>
[Application]
public class MainApplication : MvxAndroidApplication<Setup, App>
{
}
