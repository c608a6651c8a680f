/*
 * Picks the checkout item class for a payment type: loyalty kinds, SBP and cash each get their own
 * item class, and each item receives the checkout view model and the payment type.
 */
using Waiter.Mobile.Core.UI.Pages.CheckoutPayment.PaymentItem;
using Waiter.Shared.Domain.OrderPaymentAggregate;

namespace Waiter.Mobile.Core.UI.Pages.CheckoutPayment;

public static class ObservablePaymentItemFactory
{
    public static ObservablePaymentItem Create(PaymentTypeV0 paymentTypeV0, ICheckoutViewModel checkoutViewModel)
    {
        if (paymentTypeV0.Kind is PaymentTypeKind.Loyalty or PaymentTypeKind.LoyaltyPlus or PaymentTypeKind.LoyaltyPlusVirtual or PaymentTypeKind.LoyaltyVirtual) return new ObservableLoyaltyPaymentItem(checkoutViewModel, paymentTypeV0);
        if (paymentTypeV0.Kind == PaymentTypeKind.SBP) return new ObservableSbpPaymentItem(checkoutViewModel, paymentTypeV0);
        if (paymentTypeV0.Kind == PaymentTypeKind.Cash) return new ObservableCashPaymentItem(checkoutViewModel, paymentTypeV0);
        // Any kind not matched above, including enum values added later, gets the generic item.
        return new ObservablePaymentItem(checkoutViewModel, paymentTypeV0);
    }
}
