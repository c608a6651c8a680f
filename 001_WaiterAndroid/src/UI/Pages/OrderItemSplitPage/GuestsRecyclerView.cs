/*
 * Vertical list of guests for splitting an order item. Every row is inflated from
 * order_item_guests_recycler_view through a default template selector.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using AndroidX.RecyclerView.Widget;
using MvvmCross.DroidX.RecyclerView.ItemTemplates;
using WaiterAndroid.UI.SeedWork.RecyclerView;

namespace WaiterAndroid.UI.Pages.OrderItemSplitPage
{
    public class GuestsRecyclerView : AppRecyclerView
    {
        public GuestsRecyclerView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            // A LinearLayoutManager stacks the guest rows top to bottom.
            SetLayoutManager(new LinearLayoutManager(Context));
        }

        protected override AppRecyclerViewAdapter CreateAdapter()
        {
            return new AppRecyclerViewAdapter
            {
                ItemTemplateSelector = new MvxDefaultTemplateSelector(Resource.Layout.order_item_guests_recycler_view)
            };
        }
    }
}
