/*
 * Grid of tables with one column count chosen from the device idiom: nine on tablets and five on
 * every other idiom. The constructor hides the view and builds the grid layout manager. It then
 * gives that same count to the span size lookup and the item decoration. The adapter receives
 * ShowRecyclerView as its constructor argument.
 */
using Android.Content;
using Android.Util;
using AndroidX.RecyclerView.Widget;
using WaiterAndroid.UI.Extensions;
using WaiterAndroid.UI.SeedWork.RecyclerView;
using Microsoft.Maui.Devices;

namespace WaiterAndroid.UI.Pages.TablesPage;

public class TablesRecyclerView : AppRecyclerView
{
    private const int _columnsForTablet = 9;
    private const int _columnsForPhone = 5;

    public TablesRecyclerView(Context context, IAttributeSet attrs)
        : base(context, attrs)
    {
        // The list starts gone. ShowRecyclerView is passed to the adapter that CreateAdapter
        // builds.
        this.SetGone();
        this
            .HasFixedSize(true);
        // The count is read once, so the grid, the span lookup and the decoration all work with
        // the same number of columns.
        var columnsCount = GetColumnsCount();
        SetLayoutManager(
            new GridLayoutManager(context, columnsCount)
                .SpanSizeLookup(new TablesRecyclerViewSpanSizeLookup(_adapter, columnsCount)));
        AddItemDecoration(new TablesItemsDecoration(context, columnsCount));
    }

    private static int GetColumnsCount()
    {
        return DeviceInfo
            .Idiom == DeviceIdiom.Tablet
            ? _columnsForTablet
            : _columnsForPhone;
    }

    protected override AppRecyclerViewAdapter CreateAdapter()
        => new TablesRecyclerAdapter(ShowRecyclerView);
}
