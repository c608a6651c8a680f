/*
 * Offers three sort options: by number, by status and by table. Each row is given the current
 * sorting, and a tap closes the page with that row's sorting for the caller's callback.
 */
using MvvmCross.Commands;
using Waiter.Mobile.Core.UI.Extensions;
using Waiter.Mobile.Core.UI.Pages.OrdersPage.Sorters;
using Waiter.Mobile.Core.UI.SeedWork.ViewModels;

namespace Waiter.Mobile.Core.UI.Pages.OrdersSort;

/// <summary>
/// The sort options of the orders list; a tap closes the page with the option's sorting.
/// </summary>
public class OrdersSortViewModel : ViewModelResult<OrdersSortViewModel.Parameter, ISorting>
{
    /// <summary>
    /// The orders page passes its sorting here and receives the new one through Callback.
    /// </summary>
    public record Parameter(Action<ISorting> Callback, ISorting CurrentSorting) : ViewModelResultParameter<ISorting>(Callback);

    public IReadOnlyList<SortItem> Items { get; private set; } = [];

    /// <summary>
    /// The page closes with a new sorting built by the tapped row, not with the row itself.
    /// </summary>
    public MvxAsyncCommand<SortItem> ItemClickCommand => new(x => NavigationService.CloseWithResult(this, x.GetSorting()));

    public override void Prepare(Parameter parameter)
    {
        base.Prepare(parameter);
        // The rows are built in Prepare because they need the parameter's current sorting.
        Items = [new SortByOrderNumberItem(parameter.CurrentSorting), new SortByStatusItem(parameter.CurrentSorting), new SortByTableItem(parameter.CurrentSorting)];
    }
}
