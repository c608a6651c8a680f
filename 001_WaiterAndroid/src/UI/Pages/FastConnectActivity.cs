using Android.App;
using Android.Content.PM;
using Waiter.Mobile.Core.UI.Pages.FastConnect;
using WaiterAndroid.UI.SeedWork;

namespace WaiterAndroid.UI.Pages;

/// <summary>
/// SingleTask reuses a running instance for a new link: OnCreate does not run again then, so
/// OnNewIntent hands that link to Prepare.
/// </summary>
[Activity(
    Exported = true,
    LaunchMode = LaunchMode.SingleTask,
    ScreenOrientation = ScreenOrientation.Portrait
)]
[IntentFilter(
    new[] { Android.Content.Intent.ActionView },
    Categories = new[] { Android.Content.Intent.CategoryDefault, Android.Content.Intent.CategoryBrowsable },
    DataScheme = "waiter",
    DataHost = "fast-connect",
    AutoVerify = true
)]
public class FastConnectActivity: AppActivity<FastConnectViewModel>
{
    protected override int LayoutId => Resource.Layout.fast_connect_page;

    protected override void OnCreate(Android.OS.Bundle? bundle)
    {
        base.OnCreate(bundle);

        // A launch without a data URI stops here with an exception rather than preparing the view
        // model with no link.
        ArgumentNullException.ThrowIfNull(Intent?.Data, "Intent?.Data");

        // The whole link, scheme and host included, is handed to the view model as a string.
        var fastConnectLink =  Intent.Data.ToString();
		ViewModel?.Prepare(fastConnectLink);
    }

    protected override void OnNewIntent(Android.Content.Intent? intent)
    {
        base.OnNewIntent(intent);
        ViewModel?.Prepare(intent!.Data!.ToString());
    }
}
