using Waiter.Shared.Domain.OrderPaymentAggregate;

namespace Waiter.Mobile.Core.UI.Pages.CheckoutPayment;

/// <summary>
/// The checkout page as its payment rows see it.
/// </summary>
public interface ICheckoutViewModel
{
    Task Pay(PaymentTypeV0 paymentType);
}
