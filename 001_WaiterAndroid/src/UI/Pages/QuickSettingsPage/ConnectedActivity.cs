/*
 * Activity shown once connected to an organization: it sets translated texts on the title and
 * login button, adds window-inset listeners to the button and animation, and turns Back into the
 * view model's open-login command. NoHistory keeps it out of the activity stack once the user
 * leaves it.
 */
using Android.App;
using Android.OS;
using MvvmCross.Binding.BindingContext;
using Waiter.Mobile.Core.UI.Pages.ConnectedToOrganizationPage;
using Waiter.Shared.Resources;
using WaiterAndroid.UI.Extensions;
using WaiterAndroid.UI.SeedWork;

namespace WaiterAndroid.UI.Pages.QuickSettingsPage;

[Activity(NoHistory = true)]
public class ConnectedActivity : AppActivity<ConnectedToOrganizationViewModel>
{
    protected override int LayoutId => Resource.Layout.activity_connected;

    protected override void OnCreate(Bundle bundle)
    {
        base.OnCreate(bundle);

        FindViewById<Android.Widget.TextView>(Resource.Id.title).SetText(Translate.Welcome);

        FindViewById<Android.Widget.Button>(Resource.Id.login_button)
            .SetText(Translate.here_goes)
            .AddBottomWindowInsetsListener();

        FindViewById<Com.Airbnb.Lottie.LottieAnimationView>(Resource.Id.animation_view)
            .AddTopWindowInsetsListener();
    }
    
    protected override bool HandleBackPressed()
    {
        ViewModel.OpenLoginPageCommand.Execute();

        // Returning true reports Back as handled after the login command has run.
        return true;
    }
}
