using Waiter.Shared.Domain.OrderPaymentAggregate;

namespace Waiter.Mobile.Core.UI.Pages.CheckoutPayment.PaymentItem;

/// <summary>
/// A payment type of the checkout; a tap pays the order with it.
/// </summary>
public class ObservablePaymentItem : CheckoutObservableItem
{
    private readonly ICheckoutViewModel _checkoutViewModel;

    public ObservablePaymentItem(ICheckoutViewModel checkoutViewModel, PaymentTypeV0 paymentType)
    {
        _checkoutViewModel = checkoutViewModel;
        PaymentType = paymentType;
    }

    public PaymentTypeV0 PaymentType { get; }

    public string Title => PaymentType.Name;

    public override bool Clickable => true;

    public override Task OnClick() => _checkoutViewModel.Pay(PaymentType);
}
