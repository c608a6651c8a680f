using Android.Content;

namespace WaiterAndroid.UI.Pages.OrderPage
{
    /// <summary>
    /// A combo of the order: the product row's views, with the combo's products where a product shows its modifiers.
    /// </summary>
    public class OrderComboCell : OrderProductCell
    {
        public OrderComboCell(Context context) : base(context)
        {
        }

        public override int LayoutId => Resource.Layout.TableServiceTrackedComboView;
    }
}
