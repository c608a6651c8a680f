/*
 * Wires the PIN screen's buttons to the view model's digit and delete commands. It mirrors the
 * view model's Dots list into the six dot views, following both a replaced list and each dot's own
 * changes. Biometric login is built in OnCreate and tried on every resume.
 */
using System.ComponentModel;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using Waiter.Mobile.Core.UI.Pages.Login;
using WaiterAndroid.UI.SeedWork;

namespace WaiterAndroid.UI.Pages.LoginPage;

/// <summary>
/// PIN entry: the digit buttons fill the dots, as many as the PIN length; biometric login is offered where the phone
/// allows it.
/// </summary>
[Activity]
public class LoginActivity : AppActivity<LoginViewModel>
{
    /// <summary>
    /// The index is the digit: the button at index n sends the text of n.
    /// </summary>
    private static readonly int[] DigitIds =
    [
        Resource.Id.digit_0, Resource.Id.digit_1, Resource.Id.digit_2, Resource.Id.digit_3, Resource.Id.digit_4,
        Resource.Id.digit_5, Resource.Id.digit_6, Resource.Id.digit_7, Resource.Id.digit_8, Resource.Id.digit_9
    ];

    /// <summary>
    /// At most six dots can show; views past Dots.Count are set to gone.
    /// </summary>
    private static readonly int[] DotIds = [Resource.Id.dot_1, Resource.Id.dot_2, Resource.Id.dot_3, Resource.Id.dot_4, Resource.Id.dot_5, Resource.Id.dot_6];

    private BiometricLogin? _biometricLogin;

    protected override int LayoutId => Resource.Layout.activity_login;

    protected override void OnCreate(Bundle? bundle)
    {
        base.OnCreate(bundle);
        for (var digit = 0; digit < DigitIds.Length; digit++)
        {
            // Made on each pass: a for loop's variable is shared across passes, so capturing it
            // would send 10 from every button.
            var text = digit.ToString();
            FindViewById<Button>(DigitIds[digit])!.Click += (_, _) => ViewModel.DigitCommand.Execute(text);
        }

        FindViewById<Button>(Resource.Id.delete_button)!.Click += (_, _) => ViewModel.DeleteCommand.Execute();
        // A new Dots list, for example after a PIN length change, is followed again on the UI
        // thread.
        ViewModel.PropertyChanged += (_, e) =>
        {
            if (e.PropertyName == nameof(ViewModel.Dots))
                RunOnUiThread(FollowDots);
        };
        FollowDots();
        // Made here: the prompt must be registered before the activity is resumed.
        _biometricLogin = new BiometricLogin(ViewModel, this);
    }

    protected override void OnResume()
    {
        base.OnResume();
        _biometricLogin?.StartBiometricLoginIfPossible();
    }

    private void DotChanged(object? sender, PropertyChangedEventArgs e) => RunOnUiThread(ShowDots);

    private void FollowDots()
    {
        foreach (var dot in ViewModel.Dots)
            dot.PropertyChanged += DotChanged;
        ShowDots();
    }

    private void ShowDots()
    {
        for (var i = 0; i < DotIds.Length; i++)
        {
            var view = FindViewById<TextView>(DotIds[i])!;
            view.Visibility = i < ViewModel.Dots.Count ? ViewStates.Visible : ViewStates.Gone;
            // A filled dot marks an entered digit and a hollow one an empty place; with four dots
            // and two digits entered, the screen shows ●●○○ and hides the fifth and sixth views.
            view.Text = i < ViewModel.Dots.Count && ViewModel.Dots[i].HasValue ? "●" : "○";
        }
    }
}
