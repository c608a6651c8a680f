/*
 * A header row for the electronic receipt section that shows a translated title, cannot be
 * clicked, and does nothing when tapped.
 */
using System.Threading.Tasks;
using Waiter.Shared.Resources;

namespace Waiter.Mobile.Core.UI.Pages.CheckoutPayment
{
    public class ObservableElectronicReceiptHeader : CheckoutObservableItem
    {
        public string Title => Translate.ElectronicReceipt;

        public override bool Clickable => false;

        public override Task OnClick() => Task.CompletedTask;
    }
}
