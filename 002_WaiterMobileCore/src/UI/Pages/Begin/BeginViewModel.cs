using MvvmCross.Commands;
using Waiter.Mobile.Core.Application.Commands;
using Waiter.Mobile.Core.UI.Pages.ConnectedToOrganizationPage;
using Waiter.Mobile.Core.UI.SeedWork.ViewModels;
using Waiter.Shared.Domain;

namespace Waiter.Mobile.Core.UI.Pages.Begin;

/// <summary>
/// The first page while the phone has no terminal: the terminal's address and port are entered
/// and the phone connects to it.
/// </summary>
public class BeginViewModel(IBeginViewModelService beginViewModelService) : ViewModel<object?>
{
    private string _address = string.Empty;
    private string _port = string.Empty;

    public string Address
    {
        get => _address;
        set => SetProperty(ref _address, value);
    }

    public string Port
    {
        get => _port;
        set => SetProperty(ref _port, value);
    }

    public MvxAsyncCommand ConnectCommand => new TryCatchMvxAsyncCommand(Connect);

    private async Task Connect()
    {
        var uri = ConnectQr.CreateUri(Address, int.Parse(Port));
        await DoWithProgress(beginViewModelService.ConnectToTerminal(new ConnectQr([uri]))).ConfigureAwait(false);
        await NavigationService.Navigate<ConnectedToOrganizationViewModel>().ConfigureAwait(false);
    }
}
