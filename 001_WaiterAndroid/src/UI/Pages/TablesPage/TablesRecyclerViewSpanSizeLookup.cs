using AndroidX.RecyclerView.Widget;
using Waiter.Mobile.Core.UI.Pages.Tables;
using WaiterAndroid.UI.SeedWork.RecyclerView;

namespace WaiterAndroid.UI.Pages.TablesPage;

/// <summary>
/// A hall's header takes the whole row, a table one column.
/// </summary>
public class TablesRecyclerViewSpanSizeLookup(AppRecyclerViewAdapter adapter, int columnsCount) : GridLayoutManager.SpanSizeLookup
{
    public override int GetSpanSize(int position) => adapter.GetItem(position) is ObservableSection ? columnsCount : 1;
}
