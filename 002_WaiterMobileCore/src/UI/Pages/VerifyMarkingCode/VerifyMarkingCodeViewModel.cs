using MvvmCross.Commands;
using Waiter.Mobile.Core.Application;
using Waiter.Mobile.Core.Application.Services;
using Waiter.Mobile.Core.UI.Pages.OrderPage.ViewModels;
using Waiter.Mobile.Core.UI.Pages.VerifyMarkingCode.VerifyStates;
using Waiter.Mobile.Core.UI.SeedWork.ViewModels;
using Waiter.Shared.Domain.MenuAggregate;
using Waiter.Shared.Domain.OrderAggregate;

namespace Waiter.Mobile.Core.UI.Pages.VerifyMarkingCode;

/// <summary>
/// Verifies a scanned marking code with the plugin: verifying, then sale allowed (the code goes on
/// the item), sale forbidden (scan another copy) or could not verify (repeat).
/// </summary>
public class VerifyMarkingCodeViewModel(IMarkingCodeService markingCodeService, ILoginSession loginSession)
    : ViewModel<VerifyMarkingCodeViewModel.Parameter>, IBottomSheetViewModel
{
    private readonly CancellationTokenSource _cancellation = new();
    private IMarkingCodeVerifyState? _verifying;
    private IMarkingCodeVerifyState? _state;

    public record Parameter(Order Order, Product Product, string MarkingCode, Func<MarkingCodeInfo, Task> OnSaleAllowed);

    public IMarkingCodeVerifyState? State
    {
        get => _state;
        private set
        {
            _state = value;
            RaiseAllPropertiesChanged();
        }
    }

    public bool IsVerifying => State is VerifyingMarkingCodeState;

    public bool IsSaleAllowed => State is SaleAllowedMarkingCodeState;

    public bool IsSaleForbidden => State is SaleForbiddenMarkingCodeState;

    public bool CouldNotVerify => State is CouldNotVerifyMarkingCodeState;

    public MvxAsyncCommand RepeatCommand => new(() => MoveNext(State!));

    public MvxAsyncCommand ScanAnotherCopyCommand => new(() =>
        NavigationService.Navigate<ScanMarkingCodeCameraViewModel, ViewModelResultParameter<string>>(new(OnAnotherCopyScanned)));

    public MvxAsyncCommand CloseCommand => new(() =>
    {
        _cancellation.Cancel();
        return NavigationService.Close(this);
    });

    public override Task Initialize() =>
        MoveNext(_verifying = new VerifyingMarkingCodeState(markingCodeService, NavigationParameter.Product.Id));

    /// <summary>
    /// The page shows the verifying state while the current state moves on.
    /// </summary>
    private async Task MoveNext(IMarkingCodeVerifyState current)
    {
        var moving = current.MoveNext(NavigationParameter.MarkingCode, _cancellation.Token);
        State = _verifying;
        State = await moving.ConfigureAwait(false);
        if (State is SaleAllowedMarkingCodeState saleAllowed)
            await NavigationParameter.OnSaleAllowed(saleAllowed.MarkingCodeInfo).ConfigureAwait(false);
    }

    /// <summary>
    /// The other copy's code is checked from the start, on a sheet of its own.
    /// </summary>
    private async void OnAnotherCopyScanned(string markingCode)
    {
        await NavigationService.Close(this).ConfigureAwait(false);
        var parameter = NavigationParameter;
        await new MarkingCodeValidatorHandler(loginSession, NavigationService, parameter.Order, parameter.Product)
            .Handle(markingCode, parameter.OnSaleAllowed).ConfigureAwait(false);
    }
}
