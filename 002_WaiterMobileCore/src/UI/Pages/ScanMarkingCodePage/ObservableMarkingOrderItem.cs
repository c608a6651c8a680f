/*
 * A marked order product in the scan list. A tap opens the camera, and the scanned code goes to
 * the validator handler. The save step passed to that handler writes the code to the server and
 * then onto the product, so the row shows it as scanned and the page can check whether every code
 * is in.
 */
using MvvmCross.ViewModels;
using Waiter.Mobile.Core.Application.Services;
using Waiter.Mobile.Core.UI.Pages.OrderPage.ViewModels;
using Waiter.Shared.Domain.OrderAggregate;
using Waiter.Mobile.Core.UI.SeedWork.ViewModels;

namespace Waiter.Mobile.Core.UI.Pages.ScanMarkingCodePage;

/// <summary>
/// A marked item of the order; its scanned code goes to the server at once.
/// </summary>
public class ObservableMarkingOrderItem(IScanMarkingCodeViewModel viewModel, OrderProduct orderProduct) : MvxNotifyPropertyChanged
{
    public string Name => orderProduct.Product.Name;

    public bool IsScanned => !string.IsNullOrEmpty(orderProduct.MarkingCode);

    public Task ScanMarkingCode() =>
        viewModel.NavigationService.Navigate<ScanMarkingCodeCameraViewModel, ViewModelResultParameter<string>>(new(OnMarkingCodeScanned));

    private async void OnMarkingCodeScanned(string markingCode) =>
        await new MarkingCodeValidatorHandler(viewModel.LoginSession, viewModel.NavigationService, viewModel.Order, orderProduct.Product)
            .Handle(markingCode, SaveMarkingCode).ConfigureAwait(false);

    private async Task SaveMarkingCode(MarkingCodeInfo markingCodeInfo)
    {
        // The server is updated first; if this call throws, the product's code and the row stay as
        // they were.
        await viewModel.OrderRepository.SetMarkingCode(viewModel.Order.Id, orderProduct.Id, markingCodeInfo).ConfigureAwait(false);
        orderProduct.MarkingCode = markingCodeInfo.Code;
        await RaisePropertyChanged(nameof(IsScanned)).ConfigureAwait(false);
        viewModel.OnMarkingCodeChanged();
    }
}
