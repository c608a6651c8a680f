using MvvmCross.Commands;
using Waiter.Mobile.Core.Application;
using Waiter.Mobile.Core.Application.OrderRepositoryManager;
using Waiter.Mobile.Core.Infrastructure.Analytics;
using Waiter.Mobile.Core.Infrastructure.Repositories;
using Waiter.Mobile.Core.UI.AlertDialog;
using Waiter.Mobile.Core.UI.SeedWork.ViewModels;
using Waiter.Shared.Domain;
using Waiter.Shared.Domain.Food;
using Waiter.Shared.Network.DTO;
using Waiter.Shared.Resources;

namespace Waiter.Mobile.Core.UI.Pages.RemoveItems;

/// <summary>
/// Asks why printed items are removed; a tap on a reason removes them on the server, runs the
/// caller's Confirmed and closes the page.
/// </summary>
public class RemovalReasonsViewModel(ILoginSession loginSession, IRestaurantRepository restaurantRepository, IOrderService orderService)
    : ViewModel<RemovalReasonsViewModel.Parameter>
{
    private IReadOnlyList<DeletionReason> _reasons = [];

    /// <summary>
    /// Each item is its id, the amount to remove and the amount it has.
    /// </summary>
    public record Parameter(
        Guid OrderId,
        List<(Guid Id, decimal Amount, decimal OrderedAmount)> Items,
        Func<Task> Confirmed,
        WriteoffType WriteoffType = WriteoffType.OnHouse,
        Guid? EmployeeId = null);

    public string Title => Translate.RemovalReason;

    public IReadOnlyList<DeletionReason> Reasons
    {
        get => _reasons;
        private set => SetProperty(ref _reasons, value);
    }

    public MvxAsyncCommand<DeletionReason> ReasonClickCommand => new(Remove);

    public MvxAsyncCommand CloseCommand => new(() => NavigationService.Close(this));

    /// <summary>
    /// The reasons are cached on the login session; a failed load leaves the list empty and the
    /// next page tries again.
    /// </summary>
    public override async Task Initialize()
    {
        try
        {
            Reasons = loginSession.DeletionReasons ??= await DoWithProgress(restaurantRepository.GetDeletionReasons()).ConfigureAwait(false);
        }
        catch (Exception e)
        {
            await Alert.Builder.FromException(e).Show().ConfigureAwait(false);
        }
    }

    private async Task Remove(DeletionReason reason)
    {
        try
        {
            var amounts = NavigationParameter.Items.Where(x => x.Amount > 0).ToDictionary(x => x.Id, x => x.Amount);
            var removal = new RemovePrintedItemsDto(amounts, reason.Id, NavigationParameter.WriteoffType, NavigationParameter.EmployeeId);
            await DoWithProgress(orderService.RemovePrintedItems(NavigationParameter.OrderId, removal)).ConfigureAwait(false);
            AppAnalytics.TrackEvent("items_deleted", "printed", true);
            await NavigationParameter.Confirmed().ConfigureAwait(false);
            await NavigationService.Close(this).ConfigureAwait(false);
        }
        catch (Exception e)
        {
            await Alert.Builder.FromException(e).Show().ConfigureAwait(false);
        }
    }
}
