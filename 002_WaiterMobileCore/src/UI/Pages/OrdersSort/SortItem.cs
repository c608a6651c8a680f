/*
 * Builds the entries of a sort menu. Each item wraps the sorting currently applied and reports a
 * sort order only while that sorting is of its own type. Selecting an item produces a new sorting
 * of that type with the order inverted.
 */
using Waiter.Mobile.Core.UI.Pages.OrdersPage;
using Waiter.Mobile.Core.UI.Pages.OrdersPage.Sorters;
using Waiter.Shared.Resources;

namespace Waiter.Mobile.Core.UI.Pages.OrdersSort;

public abstract class SortItem
{
    protected SortItem(ISorting currentSorting)
    {
        CurrentSorting = currentSorting;
    }

    protected ISorting CurrentSorting { get; }

    public abstract string Name { get; }

    public abstract SortOrder? SelectedSortOrder { get; }

    public abstract ISorting GetSorting();

    /// <summary>
    /// If this item's sorting is not the active one, the result is Descending. Otherwise the
    /// current order is XORed with Ascending. An active Ascending therefore becomes the enum's zero
    /// value.
    /// </summary>
    protected SortOrder InvertSelectedSortOrderOrDefault() => SelectedSortOrder is null
        ? SortOrder.Descending
        : SelectedSortOrder.Value ^ SortOrder.Ascending;
}

public class SortByOrderNumberItem : SortItem
{
    public SortByOrderNumberItem(ISorting currentSorting) : base(currentSorting)
    {
    }

    public override string Name => Translate.sort_by_order_number;

    /// <summary>
    /// The order is non-null only while the current sorting is a SortByOrderNumber, so at most one
    /// item reports an order.
    /// </summary>
    public override SortOrder? SelectedSortOrder => CurrentSorting is SortByOrderNumber
        ? CurrentSorting.SortOrder
        : null;

    public override ISorting GetSorting() => new SortByOrderNumber(InvertSelectedSortOrderOrDefault());
}

public class SortByStatusItem : SortItem
{
    public SortByStatusItem(ISorting currentSorting) : base(currentSorting)
    {
    }

    public override string Name => Translate.ByStatus;

    public override SortOrder? SelectedSortOrder => CurrentSorting is SortByOrderState
        ? CurrentSorting.SortOrder
        : null;

    public override ISorting GetSorting() => new SortByOrderState(InvertSelectedSortOrderOrDefault());
}

public class SortByTableItem : SortItem
{
    public SortByTableItem(ISorting currentSorting) : base(currentSorting)
    {
    }

    public override string Name => Translate.ByTable;

    public override SortOrder? SelectedSortOrder => CurrentSorting is SortByTable
        ? CurrentSorting.SortOrder
        : null;

    public override ISorting GetSorting() => new SortByTable(InvertSelectedSortOrderOrDefault());
}
