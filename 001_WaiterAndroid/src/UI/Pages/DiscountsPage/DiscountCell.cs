/*
 * Row of the discounts list bound to one ObservableDiscount. The whole row is enabled only when
 * the discount can be applied manually. The check box shows the discount's checked state and name,
 * and a text view shows its sum formatted as currency.
 */
using Android.Content;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using Waiter.Mobile.Core.UI.Pages.DiscountsPage;
using Waiter.Mobile.Core.UI.ValueConverters;
using WaiterAndroid.UI.SeedWork;
using WaiterAndroid.UI.SeedWork.RecyclerView;

namespace WaiterAndroid.UI.Pages.DiscountsPage;

public class DiscountCell : AsyncCell
{
    #region Public Constructors

    public DiscountCell(Context context) : base(context, Resource.Dimension.discount_cell_height)
    {
    }

    #endregion

    public override int LayoutId => Resource.Layout.cell_discount;

    public override void BindViews(View view, AsyncRecyclerViewHolder viewHolder)
    {
        // Disposing the binding set at the end of the method applies every binding declared on it,
        // so all bindings must be added before the method returns.
        using var bindingSet = CreateBindingSet<ObservableDiscount>(viewHolder);

        // A disabled row takes no taps, so a discount that cannot be applied manually cannot be
        // toggled from the list.
        bindingSet.Bind(view)
                  .For(x => x.Enabled)
                  .To(x => x.CanApplyManually);

        {
            var checkBox = view.FindViewById<CheckBox>(Resource.Id.checkBox);

            // IsChecked is read-only, so the box only shows it; a tap on the row changes it.
            bindingSet.Bind(checkBox)
                      .For(x => x.Checked)
                      .To(x=> x.IsChecked);

            bindingSet.Bind(checkBox)
                      .For(x=>x.Text)
                      .To(x=>x.Name);
        }

        {
            var textView = view.FindViewById<TextView>(Resource.Id.textView);

            // The decimal sum passes through the currency converter, so the text view never shows
            // a raw number string.
            bindingSet.Bind(textView)
                      .For(x => x.Text)
                      .To(x => x.Sum)
                      .WithConversion<DecimalToCurrencyConverter>();
        }
    }
}
