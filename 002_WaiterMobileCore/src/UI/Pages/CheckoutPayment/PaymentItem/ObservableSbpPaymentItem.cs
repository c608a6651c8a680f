using Waiter.Shared.Domain.OrderPaymentAggregate;

namespace Waiter.Mobile.Core.UI.Pages.CheckoutPayment.PaymentItem;

/// <summary>
/// Pays through the fast payment system.
/// </summary>
public class ObservableSbpPaymentItem : ObservablePaymentItem
{
    public ObservableSbpPaymentItem(ICheckoutViewModel checkoutViewModel, PaymentTypeV0 paymentType)
        : base(checkoutViewModel, paymentType)
    {
    }
}
