using Android.Content;
using Android.Util;
using AndroidX.RecyclerView.Widget;
using WaiterAndroid.UI.SeedWork.RecyclerView;

namespace WaiterAndroid.UI.Pages.OrderPage
{
    /// <summary>
    /// The order's sections and their items, top to bottom, with a separator under each product row.
    /// </summary>
    public class OrderRecyclerView : AppRecyclerView
    {
        public OrderRecyclerView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            SetLayoutManager(new LinearLayoutManager(Context));
            AddItemDecoration(new OrderRecyclerViewItemDecoration(context, LinearLayoutManager.Vertical));
        }

        protected override AppRecyclerViewAdapter CreateAdapter() => new OrderRecyclerViewAdapter(ShowRecyclerView);
    }
}
