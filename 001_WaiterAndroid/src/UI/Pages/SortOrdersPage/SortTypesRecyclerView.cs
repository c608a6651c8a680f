/*
 * Vertical list of sort types. The constructor attaches a vertical linear layout manager that is
 * not reversed. The adapter draws each item with the single item_sort_type template.
 */
using Android.Content;
using Android.Util;
using AndroidX.RecyclerView.Widget;
using MvvmCross.DroidX.RecyclerView.ItemTemplates;
using WaiterAndroid.UI.SeedWork.RecyclerView;

namespace WaiterAndroid.UI.Pages.SortOrdersPage;

public class SortTypesRecyclerView : AppRecyclerView
{
    public SortTypesRecyclerView(Context context, IAttributeSet attrs)
        : base(context, attrs)
    {
        SetLayoutManager(
            new LinearLayoutManager(
                Context,
                LinearLayoutManager.Vertical,
                false));
    }

    /// <summary>
    /// Each item uses the same item_sort_type layout, because the default selector is given only
    /// one template.
    /// </summary>
    protected override AppRecyclerViewAdapter CreateAdapter()
        => new()
        {
            ItemTemplateSelector = new MvxDefaultTemplateSelector(Resource.Layout.item_sort_type),
        };
}
