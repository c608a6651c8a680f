using AndroidX.RecyclerView.Widget;
using Waiter.Mobile.Core.UI.Pages.ModifiersPage.ModifierTypes;
using WaiterAndroid.UI.SeedWork.RecyclerView;

namespace WaiterAndroid.UI.Pages.ModifiersPage.Adapters;

/// <summary>
/// A group's header takes the whole row, a size or modifier one column.
/// </summary>
public class ModifiersRecyclerViewSpanSizeLookup(AppRecyclerView recyclerView, int columnsCount) : GridLayoutManager.SpanSizeLookup
{
    public override int GetSpanSize(int position)
        => ((AppRecyclerViewAdapter)recyclerView.GetAdapter()!).GetItem(position) is ModifierGroupHeaderBase ? columnsCount : 1;
}
