/*
 * Creates the cells of a table order's list. The order template selector turns each item into a
 * layout id, which serves as its view type, and the switch here turns that id into the matching
 * async cell.
 */
using Android.Content;
using WaiterAndroid.UI.Pages.OrderPage.TableService;
using WaiterAndroid.UI.SeedWork;
using WaiterAndroid.UI.SeedWork.RecyclerView;
using WaiterAndroid.UI.TemplateSelector;

namespace WaiterAndroid.UI.Pages.OrderPage
{
    /// <summary>
    /// Makes the cell of each row type of a table order.
    /// </summary>
    public class OrderRecyclerViewAdapter : AsyncRecyclerViewAdapter
    {
        public OrderRecyclerViewAdapter(Action onDataSetChanged) : base(onDataSetChanged)
        {
            ItemTemplateSelector = new OrderTemplateSelector();
        }

        /// <summary>
        /// A view type with no case here throws, so a layout added to the selector needs its cell
        /// added here too.
        /// </summary>
        public override AsyncCell GetAsyncCellForViewType(int viewType, Context context) => viewType switch
        {
            Resource.Layout.cell_guest_section => new GuestSectionCell(context),
            Resource.Layout.CourseSectionLayout => new CourseSectionCell(context),
            Resource.Layout.CopertoSectionLayout => new CopertoSectionCell(context),
            Resource.Layout.TableServiceTrackedComboView => new OrderComboCell(context),
            Resource.Layout.TableServiceTrackedOrderView => new OrderProductCell(context),
            _ => throw new ArgumentOutOfRangeException(nameof(viewType)),
        };
    }
}
