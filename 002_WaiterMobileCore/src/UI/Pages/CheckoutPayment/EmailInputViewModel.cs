using Waiter.Mobile.Core.Application;
using Waiter.Mobile.Core.UI.Extensions;
using Waiter.Mobile.Core.UI.SeedWork.ViewModels;
using Waiter.Shared.Resources;

namespace Waiter.Mobile.Core.UI.Pages.CheckoutPayment;

/// <summary>
/// Asks for the e-mail address of the receipt, starting from the current one; an empty field gives
/// back no address.
/// </summary>
public class EmailInputViewModel : InputBottomSheetViewModel<EmailInputViewModel.Parameter, string>
{
    public override string Title => Translate.ByEmail;

    public override Task Initialize()
    {
        Input = NavigationParameter.Email;
        return base.Initialize();
    }

    public override Task OnOkClick()
    {
        if (string.IsNullOrWhiteSpace(Input))
            return NavigationService.CloseWithResult(this, string.Empty);
        if (EmailAddress.TryParse(Input, out var email))
            return NavigationService.CloseWithResult(this, email);

        IsInputErrorVisible = true;
        return Task.CompletedTask;
    }

    public record Parameter(string Email, Action<string> Callback) : ViewModelResultParameter<string>(Callback);
}
