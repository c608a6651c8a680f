/*
 * An SMS receipt item whose title holds the phone number. Clicking it opens the phone input page,
 * and that page's callback stores the entered number and sets IsChecked from IsValidInput.
 */
using System.Threading.Tasks;
using MvvmCross.Navigation;
using Waiter.Mobile.Core.Application;
using Waiter.Shared.Resources;

namespace Waiter.Mobile.Core.UI.Pages.CheckoutPayment;

public class ObservableSmsReceipt : ObservableElectronicReceiptItem
{
    private const string _humanPhoneFormat = "+7 ### ###-##-##";

    public override string Subtitle => Translate.Sms;

    public ObservableSmsReceipt(IMvxNavigationService navigationService, string phone)
        : base(navigationService)
    {
        Title = phone;
    }

    public override string FormatForHuman(string value)
    {
        // Returns null when the value does not parse as a phone number.
        return PhoneNumber.TryParse(value, out var phone) ? phone.ToString(_humanPhoneFormat) : null;
    }

    public override Task OnClick() => NavigationService.Navigate<PhoneNumberInputViewModel, PhoneNumberInputViewModel.Parameter>(new(Title, OnPhoneCallback));
    public void OnPhoneCallback(string phone)
    {
        Title = phone;
        IsChecked = IsValidInput;
    }
}
