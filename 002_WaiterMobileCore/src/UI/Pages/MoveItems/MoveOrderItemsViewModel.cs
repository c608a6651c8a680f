using MvvmCross.Commands;
using Waiter.Mobile.Core.Application.OrderRepositoryManager;
using Waiter.Mobile.Core.Infrastructure.Analytics;
using Waiter.Mobile.Core.UI.AlertDialog;
using Waiter.Mobile.Core.UI.Pages.OrderPage.OrderItems;
using Waiter.Mobile.Core.UI.Pages.OrderPage.ViewModels;
using Waiter.Mobile.Core.UI.SeedWork.ViewModels;
using Waiter.Shared.Resources;

namespace Waiter.Mobile.Core.UI.Pages.MoveItems;

/// <summary>
/// Moves items of an order to a new order on the same tables; the order page then shows what is
/// left.
/// </summary>
public class MoveOrderItemsViewModel(IOrderService orderService) : ViewModel<MoveOrderItemsViewModel.Parameter>
{
    public record Parameter(Guid OrderId, List<Guid> ItemIds, IOrderViewModel OrderViewModel);

    public string Title => Translate.MoveToNewOrder;

    /// <summary>
    /// The items of the order page that move.
    /// </summary>
    public IReadOnlyList<IObservableItem> Items => NavigationParameter.OrderViewModel.Items.Where(x => NavigationParameter.ItemIds.Contains(x.Id)).ToList();

    public MvxAsyncCommand MoveCommand => new(Move);

    public MvxAsyncCommand CloseCommand => new(() => NavigationService.Close(this));

    private async Task Move()
    {
        try
        {
            await DoWithProgress(orderService.MoveItemsToNewOrder(NavigationParameter.OrderId, NavigationParameter.ItemIds)).ConfigureAwait(false);
            AppAnalytics.TrackEvent("items_moved_to_a_new_order");
            await NavigationService.Close(this).ConfigureAwait(false);
            await NavigationParameter.OrderViewModel.TryReloadOrder().ConfigureAwait(false);
        }
        catch (Exception e)
        {
            await Alert.Builder.FromException(e).Show().ConfigureAwait(false);
        }
    }
}
