/*
 * Offers an email receipt option whose title is the email address. Tapping it opens the email
 * input page with the current address, and that page's callback writes the new address back and
 * refreshes the checked state.
 */
using System.Threading.Tasks;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using Waiter.Mobile.Core.Application;
using Waiter.Shared.Resources;

namespace Waiter.Mobile.Core.UI.Pages.CheckoutPayment
{
    public class ObservableEmailReceipt : ObservableElectronicReceiptItem
    {
        public override string Subtitle => Translate.ByEmail;

        public ObservableEmailReceipt (IMvxNavigationService navigationService, string email)
            : base (navigationService)
        {
            Title = email;
        }

        public override string FormatForHuman (string value)
        {
            if (EmailAddress.TryParse (value, out string result))
                return result;

            // When the text does not parse as an email address, the method returns null instead of
            // the raw input.
            return null;
        }

        public override Task OnClick ()
        {
            var viewModelParameter = new EmailInputViewModel.Parameter (Title, OnEmailCallback);
            return NavigationService.Navigate<EmailInputViewModel, EmailInputViewModel.Parameter> (viewModelParameter);
        }

        public void OnEmailCallback (string email)
        {
            Title = email;
            // Title is set first, so IsValidInput is evaluated against the new address.
            IsChecked = IsValidInput;
        }
    }
}
