using MvvmCross.DroidX.RecyclerView.ItemTemplates;
using Waiter.Mobile.Core.UI.Pages.CheckoutPayment;
using Waiter.Mobile.Core.UI.Pages.CheckoutPayment.PaymentItem;

namespace WaiterAndroid.UI.TemplateSelector;

/// <summary>
/// The rows of the checkout: a payment type, the electronic receipt's header and its contacts. The
/// view type is the row's layout id.
/// </summary>
public class CheckoutTemplateSelector : IMvxTemplateSelector
{
    public int ItemTemplateId { get; set; }

    public int GetItemViewType(object forItemObject) => forItemObject switch
    {
        ObservablePaymentItem => Resource.Layout.item_checkout_payment,
        ObservableElectronicReceiptHeader => Resource.Layout.item_checkout_header,
        ObservableElectronicReceiptItem => Resource.Layout.item_checkout_receipt,
        _ => throw new ArgumentOutOfRangeException(nameof(forItemObject), forItemObject?.GetType().Name, null),
    };

    public int GetItemLayoutId(int fromViewType) => fromViewType;
}
