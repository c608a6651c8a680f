using Waiter.Shared.Domain.OrderPaymentAggregate;

namespace Waiter.Mobile.Core.UI.Pages.CheckoutPayment.PaymentItem;

/// <summary>
/// Pays from the guest's loyalty account.
/// </summary>
public class ObservableLoyaltyPaymentItem : ObservablePaymentItem
{
    public ObservableLoyaltyPaymentItem(ICheckoutViewModel checkoutViewModel, PaymentTypeV0 paymentType)
        : base(checkoutViewModel, paymentType)
    {
    }
}
