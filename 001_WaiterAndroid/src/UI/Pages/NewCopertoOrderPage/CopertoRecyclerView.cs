/*
 * Vertical coperto list in which every item is inflated from view_coperto_item and spaced by
 * CopertoItemMarginDecoration. The spacing comes from the padding_vertical_medium dimension,
 * converted to pixels before it is handed to the decoration.
 */
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using MvvmCross.DroidX.RecyclerView.ItemTemplates;
using WaiterAndroid.Extensions;
using WaiterAndroid.UI.SeedWork.RecyclerView;

namespace WaiterAndroid.UI.Pages.NewCopertoOrderPage
{
    public class CopertoRecyclerView : WaiterAndroid.UI.SeedWork.RecyclerView.AppRecyclerView
    {
        public CopertoRecyclerView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            SetLayoutManager(new LinearLayoutManager(Context));
            AddItemDecoration(new CopertoItemMarginDecoration
            {
                Margin = Context.GetDimensionPixelSize(Resource.Dimension.padding_vertical_medium)
            });
        }

        protected override AppRecyclerViewAdapter CreateAdapter()
        {
            // MvxDefaultTemplateSelector returns the same layout for every item, so this list has
            // a single item type.
            return new AppRecyclerViewAdapter
            {
                ItemTemplateSelector = new MvxDefaultTemplateSelector(Resource.Layout.view_coperto_item)
            };
        }
    }
}
