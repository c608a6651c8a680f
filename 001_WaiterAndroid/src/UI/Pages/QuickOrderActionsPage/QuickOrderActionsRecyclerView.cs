/*
 * Shows quick order actions as a top-to-bottom vertical list; every item uses the single layout
 * item_quick_order_action, because MvxDefaultTemplateSelector returns the same layout for any
 * item.
 */
using AndroidX.RecyclerView.Widget;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.DroidX.RecyclerView.ItemTemplates;
using WaiterAndroid.UI.SeedWork.RecyclerView;

namespace WaiterAndroid.UI.Pages.QuickOrderActionsPage;

public class QuickOrderActionsRecyclerView : AppRecyclerView
{
    public QuickOrderActionsRecyclerView(Android.Content.Context context, Android.Util.IAttributeSet attrs) : base(context, attrs)
    {
        // The false argument keeps normal order, so the first item sits at the top.
        SetLayoutManager(new LinearLayoutManager(Context, LinearLayoutManager.Vertical, false));
    }

    protected override AppRecyclerViewAdapter CreateAdapter()
    {
        return new AppRecyclerViewAdapter
        {
            ItemTemplateSelector = new MvxDefaultTemplateSelector(Resource.Layout.item_quick_order_action)
        };
    }
}
