using Microsoft.Maui.Storage;
using MvvmCross.Commands;
using Waiter.Mobile.Core.UI.AlertDialog;
using Waiter.Mobile.Core.UI.Pages.OrdersPage;
using Waiter.Mobile.Core.UI.SeedWork.ViewModels;

namespace Waiter.Mobile.Core.UI.Pages.Login;

/// <summary>
/// PIN entry: each digit fills the next dot, and a full PIN logs in. The PIN of the last login is
/// kept for biometric login.
/// </summary>
public class LoginViewModel : ViewModel<object?>
{
    private const int PinLength = 4;
    private const string BiometricPinKey = "Login.BiometricPin";

    private readonly ILoginViewModelService _loginViewModelService;
    private string _pin = string.Empty;

    public LoginViewModel(ILoginViewModelService loginViewModelService)
    {
        _loginViewModelService = loginViewModelService;
        var mood = HolidayMood.GetMood();
        Dots = Enumerable.Range(0, PinLength).Select(_ => new ObservableDot(mood)).ToList();
    }

    public IReadOnlyList<ObservableDot> Dots { get; }

    public MvxAsyncCommand<string> DigitCommand => new MvxAsyncCommand<string>(EnterDigit);

    public MvxCommand DeleteCommand => new(DeleteDigit);

    public bool IsBiometricLoginEnabled() => !string.IsNullOrEmpty(Preferences.Default.Get(BiometricPinKey, string.Empty));

    public Task BiometricLoginApproved() => Login(Preferences.Default.Get(BiometricPinKey, string.Empty));

    private async Task EnterDigit(string digit)
    {
        if (_pin.Length == PinLength)
            return;

        Dots[_pin.Length].SetSymbol(digit[0]);
        _pin += digit;
        if (_pin.Length == PinLength)
            await Login(_pin).ConfigureAwait(false);
    }

    private void DeleteDigit()
    {
        if (_pin.Length == 0)
            return;

        _pin = _pin[..^1];
        Dots[_pin.Length].ClearSymbol();
    }

    private async Task Login(string pin)
    {
        try
        {
            await DoWithProgress(_loginViewModelService.Login(pin)).ConfigureAwait(false);
            Preferences.Default.Set(BiometricPinKey, pin);
            await NavigationService.Navigate<OrdersViewModel>().ConfigureAwait(false);
        }
        catch (Exception e)
        {
            await Alert.Builder.FromException(e).Show().ConfigureAwait(false);
        }
        finally
        {
            _pin = string.Empty;
            foreach (var dot in Dots)
                dot.ClearSymbol();
        }
    }
}
