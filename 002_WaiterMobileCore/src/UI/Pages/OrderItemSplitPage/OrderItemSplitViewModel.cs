using MvvmCross.Commands;
using Waiter.Mobile.Core.Infrastructure.Analytics;
using Waiter.Mobile.Core.UI.SeedWork.ViewModels;
using Waiter.Shared.Domain.OrderAggregate;
using Waiter.Shared.Network.DTO;

namespace Waiter.Mobile.Core.UI.Pages.OrderItemSplitPage;

/// <summary>
/// Splits one order product between the order's guests, in equal shares among the guests ticked
/// (all to start with); the order page is told when the split starts.
/// </summary>
public class OrderItemSplitViewModel(IOrderItemSplitViewModelService service) : ViewModel<OrderItemSplitViewModel.Parameter>
{
    public record Parameter(OrderProduct OrderProduct, Order Order, Action<Task> SplitStarted);

    public string Title => NavigationParameter.OrderProduct.Product.Name;

    public IReadOnlyList<ObservableGuestSplit> Guests { get; private set; } = [];

    public MvxCommand<ObservableGuestSplit> GuestClickCommand => new(x =>
    {
        x.IsSelected = !x.IsSelected;
        UpdateShares();
    });

    public MvxAsyncCommand SplitCommand => new(Split, () => Guests.Count(x => x.IsSelected) >= 2);

    public MvxAsyncCommand CloseCommand => new(() => NavigationService.Close(this));

    public override void Prepare(Parameter parameter)
    {
        base.Prepare(parameter);
        Guests = parameter.Order.Guests.Select(x => new ObservableGuestSplit(x)).ToList();
        UpdateShares();
    }

    /// <summary>
    /// Shares are rounded down to 0.001 and the first ticked guest takes what rounding leaves, so
    /// they add up to the item's amount: 1 among 3 gives 0.334, 0.333, 0.333.
    /// </summary>
    private void UpdateShares()
    {
        var selected = Guests.Where(x => x.IsSelected).ToList();
        foreach (var guest in Guests)
        {
            guest.Amount = 0;
        }

        if (selected.Count == 0)
        {
            return;
        }

        var amount = NavigationParameter.OrderProduct.Amount;
        var share = Math.Floor(amount / selected.Count * 1000) / 1000;
        selected.ForEach(x => x.Amount = share);
        selected[0].Amount += amount - share * selected.Count;
    }

    private Task Split()
    {
        var splits = Guests.Where(x => x.IsSelected).Select(x => new GuestSplit(x.Guest.Id, x.Amount)).ToList();
        NavigationParameter.SplitStarted(service.SplitOrderItem(NavigationParameter.Order.Id, NavigationParameter.OrderProduct.Id, splits));
        AppAnalytics.TrackEvent("item_splitted");
        return NavigationService.Close(this);
    }
}
