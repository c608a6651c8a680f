using Waiter.Mobile.Core.Application;
using Waiter.Mobile.Core.UI.Extensions;
using Waiter.Mobile.Core.UI.SeedWork.ViewModels;
using Waiter.Shared.Resources;

namespace Waiter.Mobile.Core.UI.Pages.CheckoutPayment;

/// <summary>
/// Asks for the phone number the receipt goes to by SMS, starting from the current one; an empty
/// field gives back no number.
/// </summary>
public class PhoneNumberInputViewModel : InputBottomSheetViewModel<PhoneNumberInputViewModel.Parameter, string>
{
    public override string Title => Translate.Sms;

    public override Task Initialize()
    {
        Input = NavigationParameter.Phone;
        return base.Initialize();
    }

    public override Task OnOkClick()
    {
        if (string.IsNullOrWhiteSpace(Input) || PhoneNumber.IsValid(Input))
            return NavigationService.CloseWithResult(this, Input.Trim());

        IsInputErrorVisible = true;
        return Task.CompletedTask;
    }

    public record Parameter(string Phone, Action<string> Callback) : ViewModelResultParameter<string>(Callback);
}
