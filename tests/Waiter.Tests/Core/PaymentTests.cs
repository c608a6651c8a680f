/*
 * Checks paying through the server's checkout: the route chosen by plugin version, the row each
 * payment kind gets, the receipt contact inputs, a full cash payment, and a split demanded before
 * payment. PayingCheckout stands in for the checkout view model and records each type it is asked
 * to pay with. Enter drives a receipt row's input sheet through dynamic, so one helper serves both
 * the e-mail and phone sheets. The server-backed tests open the seed order, start payment from its
 * page and then read the server's orders, payments and the harness's alerts.
 */
using MvvmCross.Navigation;
using Waiter.Mobile.Core.Infrastructure.Network.Plugin.Endpoints;
using Waiter.Mobile.Core.UI.Pages.CheckoutPayment;
using Waiter.Mobile.Core.UI.Pages.CheckoutPayment.PaymentItem;
using Waiter.Shared.Domain.OrderPaymentAggregate;
using Waiter.Shared.Enums;
using static Waiter.Tests.Core.OrderPageTests;

namespace Waiter.Tests.Core;

/// <summary>
/// Payment of seed order 101 (total 26.00) through the server's checkout, the split it may need
/// first, and the rules of the checkout's rows.
/// </summary>
public class PaymentTests
{
    /// <summary>
    /// Payment type id that the server's cash payment is expected to carry.
    /// </summary>
    static readonly Guid Cash = Guid.Parse("44000000-0000-4000-8000-000000000001");

    /// <summary>
    /// In these cases the v1 checkout route is used for 7.7022, 8.23 and 8.40.0, and the token
    /// route for 7.7000, 8.22 and 9.1, so a higher major version alone does not pick the newer
    /// route.
    /// </summary>
    [Theory]
    [InlineData("8.23", "api/v1/orders/{0}/payment/checkout")]
    [InlineData("8.40.0", "api/v1/orders/{0}/payment/checkout")]
    [InlineData("7.7022", "api/v1/orders/{0}/payment/checkout")]
    [InlineData("8.22", "api/op/orderpayproto/{0}/token")]
    [InlineData("7.7000", "api/op/orderpayproto/{0}/token")]
    [InlineData("9.1", "api/op/orderpayproto/{0}/token")]
    public void The_checkout_route_follows_the_plugin_version(string version, string route)
    {
        var order = Guid.NewGuid();
        // The order id fills the {0} slot of the expected route.
        Assert.Equal(string.Format(route, order), new GetOrderCheckoutEndpoint(order, new Version(version)).Url);
    }

    /// <summary>
    /// IsType needs the exact row type: all four loyalty kinds share one row, and Card gets the
    /// plain base row.
    /// </summary>
    [Theory]
    [InlineData(PaymentTypeKind.Cash, typeof(ObservableCashPaymentItem))]
    [InlineData(PaymentTypeKind.SBP, typeof(ObservableSbpPaymentItem))]
    [InlineData(PaymentTypeKind.Loyalty, typeof(ObservableLoyaltyPaymentItem))]
    [InlineData(PaymentTypeKind.LoyaltyPlus, typeof(ObservableLoyaltyPaymentItem))]
    [InlineData(PaymentTypeKind.LoyaltyVirtual, typeof(ObservableLoyaltyPaymentItem))]
    [InlineData(PaymentTypeKind.LoyaltyPlusVirtual, typeof(ObservableLoyaltyPaymentItem))]
    [InlineData(PaymentTypeKind.Card, typeof(ObservablePaymentItem))]
    public async Task Each_payment_kind_has_its_row_and_a_tap_pays_with_its_type(PaymentTypeKind kind, Type row)
    {
        var checkout = new PayingCheckout();
        var type = new PaymentTypeV0(Guid.NewGuid(), "Type", kind);
        var item = ObservablePaymentItemFactory.Create(type, checkout);

        Assert.IsType(row, item);
        await item.OnClick();
        // A tap pays through the checkout exactly once, with the row's own type.
        Assert.Equal([type], checkout.Paid);
    }

    [Fact]
    public async Task The_e_mail_and_phone_inputs_give_the_receipt_rows_only_valid_contacts()
    {
        await using var app = await AppHarness.Start();
        var navigation = app.Resolve<IMvxNavigationService>();
        // Both rows start with an empty contact.
        var email = new ObservableEmailReceipt(navigation, "");
        var sms = new ObservableSmsReceipt(navigation, "");

        // An address with nothing after the @ is refused and leaves the row unticked.
        await Enter<EmailInputViewModel>(app, email, "guest@", refused: true);
        Assert.False(email.IsChecked);
        await Enter<EmailInputViewModel>(app, email, "guest @example.com");
        Assert.Equal(("guest@example.com", true), (email.Title, email.IsChecked));
        await Enter<PhoneNumberInputViewModel>(app, sms, "12345", refused: true);
        Assert.False(sms.IsChecked);
        // A number starting with 8 is rewritten with +7 and grouped, so "8 (912) 345-67-89"
        // becomes "+7 912 345-67-89"; five digits alone are refused.
        await Enter<PhoneNumberInputViewModel>(app, sms, "8 (912) 345-67-89");
        Assert.Equal(("+7 912 345-67-89", true), (sms.Title, sms.IsChecked));
        // An emptied field takes the receipt off that contact.
        await Enter<EmailInputViewModel>(app, email, "");
        Assert.Equal(("", false), (email.Title, email.IsChecked));
    }

    /// <summary>
    /// Taps the row, types into the input sheet it opens (which starts from the row's contact) and
    /// taps Done; a refused input stays with its error shown and is then closed.
    /// </summary>
    static async Task Enter<T>(AppHarness app, ObservableElectronicReceiptItem row, string input, bool refused = false)
        where T : class, MvvmCross.ViewModels.IMvxViewModel
    {
        await row.OnClick();
        // dynamic reads Input, IsInputErrorVisible and the commands on either sheet type, which
        // the IMvxViewModel constraint does not expose.
        dynamic sheet = await app.WaitForScreen<T>();
        Assert.Equal(row.Title, (string)sheet.Input);
        sheet.Input = input;
        await sheet.DoneCommand.ExecuteAsync();
        Assert.Equal(refused, (bool)sheet.IsInputErrorVisible);
        if (refused)
            await sheet.CloseCommand.ExecuteAsync();
        // Accepted or closed after a refusal, the sheet must be gone from the harness's screens.
        Assert.DoesNotContain((object)sheet, app.Screens);
    }

    [Fact]
    public async Task Paying_a_row_pays_what_is_left_of_the_servers_order_with_its_type_and_the_receipt_contact()
    {
        await using var app = await AppHarness.Start();
        var page = await OpenSeedOrder(app);
        var orderId = page.OrderId;

        await page.StartPaymentCommand.ExecuteAsync();
        var payment = await app.WaitForScreen<OrderPaymentViewModel>();
        Assert.Equal(26m, payment.Total);
        // OfType keeps only the payment rows, which come in this order, leaving out the receipt
        // rows.
        Assert.Equal(["Cash", "Card", "Fast payment QR", "Loyalty points"], payment.Items.OfType<ObservablePaymentItem>().Select(x => x.Title));
        var email = payment.Items.OfType<ObservableEmailReceipt>().Single();
        // Sets the contact through the row's callback instead of its input sheet.
        email.OnEmailCallback("guest@example.com");

        // Items[0] is the Cash row; one tap pays the whole amount left.
        await payment.ItemClickCommand.ExecuteAsync(payment.Items[0]);

        Assert.DoesNotContain(app.Server.State.Orders, x => x.Id == orderId);
        var (paidOrder, paid) = Assert.Single(app.Server.State.Payments);
        Assert.Equal(orderId, paidOrder);
        // The server records one cash payment of 26 with the e-mail and an empty phone number.
        Assert.Equal((Cash, 26m, "guest@example.com", ""), (paid.PaymentTypeId, paid.Sum, paid.EReceipt?.EmailAddress, paid.EReceipt?.PhoneNumber));
    }

    [Fact]
    public async Task An_order_that_must_be_split_is_split_on_the_server_before_payment()
    {
        await using var app = await AppHarness.Start();
        // Set before OpenSeedOrder signs in.
        app.Server.State.Configuration["orderSplitRequirement"] = (int)OrderSplitRequirement.Require;
        var page = await OpenSeedOrder(app);

        await page.StartPaymentCommand.ExecuteAsync();

        // One alert titled Split is shown, table 1 then carries two orders with one guest each,
        // and the payment screen does not open.
        Assert.Equal("Split", Assert.Single(app.Alerts).Title);
        var orders = app.Server.State.Orders.Where(x => x.Tables!.Any(t => t.Alias == "1")).ToList();
        Assert.Equal([["1"], ["2"]], orders.Select(x => x.Guests.Select(g => g.Name)));
        Assert.IsNotType<OrderPaymentViewModel>(app.CurrentScreen);
    }

    /// <summary>
    /// Completes each payment at once and keeps the types in call order, so a row's OnClick can be
    /// checked without a server.
    /// </summary>
    private class PayingCheckout : ICheckoutViewModel
    {
        public List<PaymentTypeV0> Paid { get; } = [];

        public Task Pay(PaymentTypeV0 paymentType)
        {
            Paid.Add(paymentType);
            return Task.CompletedTask;
        }
    }
}
