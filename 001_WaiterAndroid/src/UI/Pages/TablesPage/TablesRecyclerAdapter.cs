using MvvmCross.DroidX.RecyclerView.ItemTemplates;
using Waiter.Mobile.Core.UI.Pages.Tables;
using WaiterAndroid.UI.SeedWork.RecyclerView;

namespace WaiterAndroid.UI.Pages.TablesPage;

/// <summary>
/// A hall's header or a table cell for each item; the view type is the item's layout.
/// </summary>
public class TablesRecyclerAdapter : AppRecyclerViewAdapter
{
    public TablesRecyclerAdapter(Action onDataSetChanged) : base(onDataSetChanged)
    {
        ItemTemplateSelector = new MvxDefaultTemplateSelector();
    }

    public override int GetItemViewType(int position) => GetItem(position) is ObservableSection
        ? Resource.Layout.item_table_section
        : Resource.Layout.item_table;
}
