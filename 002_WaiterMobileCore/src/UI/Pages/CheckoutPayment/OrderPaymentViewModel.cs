/*
 * Initialize loads the server's checkout for the order under a progress indicator and turns it
 * into the page's rows. Each payment row holds this page as its ICheckoutViewModel, so a tap on it
 * comes back here as Pay. Pay sends the remaining sum along with whichever receipt rows are
 * checked, then pops back to the root page. Pay relies on _checkout having been set by Initialize;
 * when loading fails, Items stays empty, so there is no payment row to tap. A failure in either
 * step is logged and shown as an alert rather than thrown.
 */
using Microsoft.Extensions.Logging;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Waiter.Mobile.Core.Application;
using Waiter.Mobile.Core.Application.OrderRepositoryManager;
using Waiter.Mobile.Core.Infrastructure.Analytics;
using Waiter.Mobile.Core.Infrastructure.Logging;
using Waiter.Mobile.Core.UI.AlertDialog;
using Waiter.Mobile.Core.UI.SeedWork.ViewModels;
using Waiter.Shared.Domain.OrderAggregate;
using Waiter.Shared.Domain.OrderPaymentAggregate;
using Waiter.Shared.Network.DTO;
using Waiter.Shared.Resources;

namespace Waiter.Mobile.Core.UI.Pages.CheckoutPayment;

/// <summary>
/// Payment of an order, on the server's current copy of it: the server's checkout gives a row for
/// each payment type and, when it offers one, the electronic receipt's contacts. A payment row pays
/// what is left of the order and returns to the root page.
/// </summary>
public class OrderPaymentViewModel : ViewModel<Order>, ICheckoutViewModel, ITitleViewModel
{
    private readonly IOrderService _orderService;
    private readonly ILoginSession _loginSession;
    private readonly ILogger<OrderPaymentViewModel> _logger = LogHost.GetLogger<OrderPaymentViewModel>();
    private OrderCheckout? _checkout;
    private IReadOnlyList<CheckoutObservableItem> _items = [];

    public OrderPaymentViewModel(IOrderService orderService, ILoginSession loginSession)
    {
        _orderService = orderService;
        _loginSession = loginSession;
    }

    public string Title => Translate.payment;

    public decimal Total => _checkout?.Total ?? 0;

    public IReadOnlyList<CheckoutObservableItem> Items
    {
        get => _items;
        private set => SetProperty(ref _items, value);
    }

    /// <summary>
    /// Built anew on each read; a row whose Clickable is false cannot run it.
    /// </summary>
    public MvxAsyncCommand<CheckoutObservableItem> ItemClickCommand => new(x => x.OnClick(), x => x.Clickable);

    public override async Task Initialize()
    {
        try
        {
            _checkout = await DoWithProgress(_orderService.GetOrderCheckout(NavigationParameter.Id, _loginSession.Configuration.PluginVersion)).ConfigureAwait(false);
            // Each row is cast to the base type so that the receipt rows added below fit in the
            // same list.
            var items = _checkout.PaymentItems.Select(x => (CheckoutObservableItem)ObservablePaymentItemFactory.Create(x, this)).ToList();
            if (_checkout.EReceipt is { } receipt)
            {
                items.Add(new ObservableElectronicReceiptHeader());
                items.Add(new ObservableEmailReceipt(NavigationService, receipt.EmailAddress));
                items.Add(new ObservableSmsReceipt(NavigationService, receipt.PhoneNumber));
            }

            Items = items;
            // Total reads _checkout and has no setter, so its change has to be announced by hand
            // once the checkout is loaded.
            await RaisePropertyChanged(nameof(Total)).ConfigureAwait(false);
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "An error has occured while loading the checkout.");
            await Alert.Builder.FromException(ex).Show().ConfigureAwait(false);
        }
    }

    public async Task Pay(PaymentTypeV0 paymentType)
    {
        try
        {
            var checkout = _checkout!;
            // Only the part not yet prepaid is paid: a total of 1500 with a prepayment of 500
            // sends 1000.
            var payment = new OrderPaymentDto(paymentType.Id, checkout.Total - checkout.Prepayment, GetEReceipt());
            _logger.LogInformation("Pay {Sum} by {PaymentType}.", payment.Sum, paymentType);
            await DoWithProgress(_orderService.PayOrder(checkout.OrderId, payment)).ConfigureAwait(false);
            AppAnalytics.TrackEvent(AppAnalytics.Event.OrderPaid);
            await NavigationService.ChangePresentation(new MvxPopToRootPresentationHint()).ConfigureAwait(false);
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "An error has occured while paying the order.");
            await Alert.Builder.FromException(ex).Show().ConfigureAwait(false);
        }
    }

    /// <summary>
    /// The checked contacts, or null when the receipt goes nowhere.
    /// </summary>
    private EReceipt? GetEReceipt()
    {
        var email = Items.OfType<ObservableEmailReceipt>().FirstOrDefault(x => x.IsChecked)?.Title;
        var phone = Items.OfType<ObservableSmsReceipt>().FirstOrDefault(x => x.IsChecked)?.Title;
        // Only the first checked row of each kind counts. With e-mail checked and SMS unchecked,
        // the receipt carries the address and an empty phone. With neither checked, it is null and
        // the payment carries no receipt.
        return email == null && phone == null ? null : new EReceipt(phone ?? string.Empty, email ?? string.Empty);
    }
}
