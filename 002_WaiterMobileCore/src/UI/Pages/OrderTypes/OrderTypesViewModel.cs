/*
 * Lists the restaurant's active order types as a bottom sheet. Initialize loads them with a
 * progress indicator and marks the one whose id matches the Selected type passed in. A tap closes
 * the sheet with that type, which goes back to the caller through its Callback.
 */
using MvvmCross.Commands;
using Waiter.Mobile.Core.Infrastructure.Repositories;
using Waiter.Mobile.Core.UI.Extensions;
using Waiter.Mobile.Core.UI.SeedWork.ViewModels;
using Waiter.Shared.Domain.OrderAggregate;

namespace Waiter.Mobile.Core.UI.Pages.OrderTypes;

/// <summary>
/// Asks for the order's type: the restaurant's active types, the current one marked; a tap hands
/// the chosen type to the caller.
/// </summary>
public class OrderTypesViewModel(IRestaurantRepository restaurantRepository)
    : ViewModelResult<OrderTypesViewModel.Parameter, OrderType>, IBottomSheetViewModel
{
    /// <summary>
    /// Replaced whole by Initialize, so the bound list is raised once.
    /// </summary>
    private IReadOnlyList<ObservableOrderType> _items = [];

    /// <summary>
    /// Selected may be null, and then no row is marked.
    /// </summary>
    public record Parameter(Action<OrderType> Callback, OrderType? Selected) : ViewModelResultParameter<OrderType>(Callback);

    public IReadOnlyList<ObservableOrderType> Items
    {
        get => _items;
        private set => SetProperty(ref _items, value);
    }

    /// <summary>
    /// The sheet closes with the tapped row's OrderType, not with the row itself.
    /// </summary>
    public MvxAsyncCommand<ObservableOrderType> ItemClickCommand => new(x => NavigationService.CloseWithResult(this, x.OrderType));

    public MvxAsyncCommand CloseCommand => new(() => NavigationService.Close(this));

    public override async Task Initialize()
    {
        var orderTypes = await DoWithProgress(restaurantRepository.GetOrderTypes()).ConfigureAwait(false);
        // Inactive types are dropped. Comparing by Id marks the current type even when it is a
        // different instance from the one loaded.
        Items = orderTypes
            .Where(x => x.IsActive)
            .Select(x => new ObservableOrderType(x) { IsSelected = x.Id == NavigationParameter.Selected?.Id })
            .ToList();
    }
}
