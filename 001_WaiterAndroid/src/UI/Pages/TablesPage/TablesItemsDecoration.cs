using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Waiter.Mobile.Core.UI.Pages.Tables;
using WaiterAndroid.UI.SeedWork.RecyclerView;

namespace WaiterAndroid.UI.Pages.TablesPage;

/// <summary>
/// Even gaps between the tables of a hall: each column gives up the same share of the gaps, so the
/// cells keep one width. A hall's header gets none.
/// </summary>
public class TablesItemsDecoration(Context context, int columnsCount) : RecyclerView.ItemDecoration
{
    private readonly int _spacing = (int)TypedValue.ApplyDimension(ComplexUnitType.Dip, 8, context.Resources!.DisplayMetrics);

    public override void GetItemOffsets(Rect outRect, View view, RecyclerView parent, RecyclerView.State state)
    {
        var adapter = (AppRecyclerViewAdapter)parent.GetAdapter()!;
        var position = parent.GetChildAdapterPosition(view);
        if (position < 0 || adapter.GetItem(position) is not ObservableTable)
            return;
        // The tables since the hall's header give the column: with 5 columns the 7th table is in column 1.
        var column = Enumerable.Range(0, position).Reverse().TakeWhile(x => adapter.GetItem(x) is ObservableTable).Count() % columnsCount;
        outRect.Left = _spacing * column / columnsCount;
        outRect.Right = _spacing - _spacing * (column + 1) / columnsCount;
        outRect.Bottom = _spacing;
    }
}
