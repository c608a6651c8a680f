/*
 * Static recycler cell for the coperto section. It inflates CopertoSectionLayout with
 * guest_section_padding and binds nothing, so all of its content comes from the layout.
 */
using Android.Content;
using Android.Views;
using WaiterAndroid.UI.SeedWork;
using WaiterAndroid.UI.SeedWork.RecyclerView;

namespace WaiterAndroid.UI.Pages.OrderPage.TableService
{
    public class CopertoSectionCell : AsyncCell
    {
        public CopertoSectionCell(Context context)
            : base(context, Resource.Dimension.guest_section_padding)
        {
        }

        public override int LayoutId => Resource.Layout.CopertoSectionLayout;

        public override void BindViews(View view, AsyncRecyclerViewHolder viewHolder)
        {
        }
    }
}
