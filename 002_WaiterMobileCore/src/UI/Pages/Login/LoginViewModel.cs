/*
 * A digit fills the dot at the PIN's current length. Once the PIN is as long as the dots, Login
 * runs, and afterwards the PIN and every dot are cleared whether or not it succeeded. The dot
 * count comes from the stored PIN length, or from the PIN length page, whose result also empties
 * the PIN. Only a successful login stores the PIN for the biometric path and its length for the
 * next start.
 */
using Microsoft.Maui.Storage;
using MvvmCross.Commands;
using Waiter.Mobile.Core.UI.AlertDialog;
using Waiter.Mobile.Core.UI.Pages.OrdersPage;
using Waiter.Mobile.Core.UI.Pages.PinLengthPage;
using Waiter.Mobile.Core.UI.SeedWork.ViewModels;

namespace Waiter.Mobile.Core.UI.Pages.Login;

/// <summary>
/// PIN entry: each digit fills the next dot, and a full PIN logs in. The PIN of the last login is
/// kept for biometric login; a PIN length chosen here is kept once a login with it succeeds.
/// </summary>
public class LoginViewModel : ViewModel<object?>
{
    private const string BiometricPinKey = "Login.BiometricPin";
    private const string PinLengthKey = "Login.PinLength";

    private readonly ILoginViewModelService _loginViewModelService;
    private readonly HolidayMoodType _mood = HolidayMood.GetMood();
    private string _pin = string.Empty;
    private IReadOnlyList<ObservableDot> _dots;

    public LoginViewModel(ILoginViewModelService loginViewModelService)
    {
        _loginViewModelService = loginViewModelService;
        // With no stored length, the page starts with 4 dots.
        _dots = CreateDots(Preferences.Default.Get(PinLengthKey, 4));
    }

    public IReadOnlyList<ObservableDot> Dots
    {
        get => _dots;
        private set => SetProperty(ref _dots, value);
    }

    public MvxAsyncCommand OpenPinLengthCommand => new(() =>
        NavigationService.Navigate<PinLengthViewModel, ViewModelResultParameter<int>>(new(x =>
        {
            _pin = string.Empty;
            Dots = CreateDots(x);
        })));

    public MvxAsyncCommand<string> DigitCommand => new MvxAsyncCommand<string>(EnterDigit);

    public MvxCommand DeleteCommand => new(DeleteDigit);

    /// <summary>
    /// Biometric login is offered only once some login has stored a PIN.
    /// </summary>
    public bool IsBiometricLoginEnabled() => !string.IsNullOrEmpty(Preferences.Default.Get(BiometricPinKey, string.Empty));

    public Task BiometricLoginApproved() => Login(Preferences.Default.Get(BiometricPinKey, string.Empty));

    private async Task EnterDigit(string digit)
    {
        // A full PIN ignores further digits until Login clears it.
        if (_pin.Length == Dots.Count)
            return;

        // The dot shows only the first character of the command parameter, while the whole string
        // is appended to the PIN.
        Dots[_pin.Length].SetSymbol(digit[0]);
        _pin += digit;
        if (_pin.Length == Dots.Count)
            await Login(_pin).ConfigureAwait(false);
    }

    private List<ObservableDot> CreateDots(int length) => Enumerable.Range(0, length).Select(_ => new ObservableDot(_mood)).ToList();

    private void DeleteDigit()
    {
        if (_pin.Length == 0)
            return;

        // With "123" entered, the PIN becomes "12" and the dot at index 2 is cleared.
        _pin = _pin[..^1];
        Dots[_pin.Length].ClearSymbol();
    }

    private async Task Login(string pin)
    {
        try
        {
            await DoWithProgress(_loginViewModelService.Login(pin)).ConfigureAwait(false);
            Preferences.Default.Set(BiometricPinKey, pin);
            Preferences.Default.Set(PinLengthKey, pin.Length);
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
