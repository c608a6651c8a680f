/*
 * Tests marking code scanning on an order item that requires a scan, with the check done by the
 * in-process server. ScanBeer logs in, opens order 104 as a fast-food page and starts a scan on
 * its single item. It then feeds the given code to the camera screen and returns the started
 * harness for the caller to dispose. ServersBeer reads that item back from the server, so a test
 * can see whether a code was saved.
 */
using MvvmCross.Navigation;
using Waiter.Mobile.Core.Application.OrderRepositoryManager;
using Waiter.Mobile.Core.UI.Pages.Begin;
using Waiter.Mobile.Core.UI.Pages.Login;
using Waiter.Mobile.Core.UI.Pages.OrderPage;
using Waiter.Mobile.Core.UI.Pages.OrderPage.FastFood.ViewModels;
using Waiter.Mobile.Core.UI.Pages.OrderPage.OrderItems;
using Waiter.Mobile.Core.UI.Pages.OrderPage.ViewModels;
using Waiter.Mobile.Core.UI.Pages.VerifyMarkingCode;
using Waiter.Shared.Domain.OrderAggregate;

namespace Waiter.Tests.Core;

/// <summary>
/// Scanning the code of the craft beer on Bob's tab 104, verified online by the in-process server.
/// </summary>
public class MarkingCodeTests
{
    static async Task<(AppHarness App, IObservableItem Beer)> ScanBeer(string code)
    {
        // The harness isn't disposed here. Each caller takes ownership with await using right
        // after the call.
        var app = await AppHarness.Start();
        await app.Resolve<IBeginViewModelService>().ConnectToTerminal(app.ServerQr);
        await app.Resolve<ILoginViewModelService>().Login("2345");
        var order = await app.Resolve<IOrderService>().GetOrder(app.Server.State.Orders.Single(x => x.Number == 104).Id);
        await app.Resolve<IMvxNavigationService>().Navigate<InstanceFastFoodOrderViewModel, Order>(order);
        var page = Assert.IsType<InstanceFastFoodOrderViewModel>(app.CurrentScreen);
        var beer = page.Items.Single();
        // Before any scan the item is marked as needing one, and the later states are compared
        // against this.
        Assert.Equal(MarkingCodeState.ScanRequired, beer.MarkingCodeState);

        await beer.ScanMarkingCode();
        await (await app.WaitForScreen<ScanMarkingCodeCameraViewModel>()).Scanned(code);
        return (app, beer);
    }

    /// <summary>
    /// Casts the first item of the first guest, and throws if that item isn't an OrderProduct.
    /// </summary>
    static OrderProduct ServersBeer(AppHarness app) =>
        (OrderProduct)app.Server.State.Orders.Single(x => x.Number == 104).Guests[0].Items[0];

    [Fact]
    public async Task An_allowed_code_is_verified_and_saved_on_the_servers_order()
    {
        var (app, beer) = await ScanBeer("0104600000000017215AbC12");
        await using var _ = app;
        var sheet = await app.WaitForScreen<VerifyMarkingCodeViewModel>();
        // The code reaches the server asynchronously, so this polls until it appears, for about 5
        // seconds at most.
        for (var i = 0; i < 200 && ServersBeer(app).MarkingCode == null; i++)
            await Task.Delay(25);

        Assert.True(sheet.IsSaleAllowed);
        Assert.Equal(MarkingCodeState.Scanned, beer.MarkingCodeState);
        Assert.Equal("0104600000000017215AbC12", ServersBeer(app).MarkingCode);
    }

    [Fact]
    public async Task A_forbidden_code_is_refused_and_a_code_of_another_product_never_reaches_the_check()
    {
        var (app, beer) = await ScanBeer("010460000000001721F0001");
        await using var _ = app;
        var sheet = await app.WaitForScreen<VerifyMarkingCodeViewModel>();
        // The verification result arrives after the sheet opens, so the test waits for the
        // forbidden flag.
        for (var i = 0; i < 200 && !sheet.IsSaleForbidden; i++)
            await Task.Delay(25);
        Assert.True(sheet.IsSaleForbidden);
        await sheet.CloseCommand.ExecuteAsync();

        await beer.ScanMarkingCode();
        // This code is refused with an alert because it belongs to another item, and the state
        // stays at ScanRequired.
        await (await app.WaitForScreen<ScanMarkingCodeCameraViewModel>()).Scanned("0104006381333931215X");
        for (var i = 0; i < 200 && app.Alerts.Count == 0; i++)
            await Task.Delay(25);

        Assert.Equal("The marking code belongs to another item", app.Alerts.Single().Message);
        Assert.Equal(MarkingCodeState.ScanRequired, beer.MarkingCodeState);
        // Saving afterwards shows that neither refused code was stored on the server.
        await app.Resolve<IOrderService>().Save();
        Assert.Null(ServersBeer(app).MarkingCode);
    }
}
