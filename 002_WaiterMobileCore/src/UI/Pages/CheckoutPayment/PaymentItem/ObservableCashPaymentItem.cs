/*
 * A cash row adds nothing to the base payment row: a tap passes its payment type to the checkout
 * page's Pay.
 */
using Waiter.Shared.Domain.OrderPaymentAggregate;

namespace Waiter.Mobile.Core.UI.Pages.CheckoutPayment.PaymentItem;

/// <summary>
/// Pays in cash.
/// </summary>
public class ObservableCashPaymentItem : ObservablePaymentItem
{
    public ObservableCashPaymentItem(ICheckoutViewModel checkoutViewModel, PaymentTypeV0 paymentType)
        : base(checkoutViewModel, paymentType)
    {
    }
}
