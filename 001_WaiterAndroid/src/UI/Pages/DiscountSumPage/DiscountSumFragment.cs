/*
 * Bottom-sheet input for a discount sum. The base dialog builds the view from the layout and edit
 * field ids below. This fragment then sets the field's hint from the view model's placeholder and
 * limits its keys to digits.
 */
using Android.OS;
using Android.Text;
using Android.Text.Method;
using Android.Widget;
using WaiterAndroid.UI.Extensions;
using Waiter.Mobile.Core.UI.Pages.DiscountSumPage;

namespace WaiterAndroid.UI.Pages.DiscountSumPage;

public class DiscountSumFragment : InputBottomSheetDialog<DiscountSumViewModel>
{
    #region Protected Properties

    protected override int LayoutId => Resource.Layout.fragment_discount_sum;

    protected override int EditTextId => Resource.Id.editText;

    #endregion

    public override void OnViewCreated(Bundle? savedInstanceState)
    {
        base.OnViewCreated(savedInstanceState);

        // The key listener is applied last and accepts only Western and Arabic-Indic digit
        // characters, so no decimal separator, sign or letter can be typed.
        InputField.SetInputType(InputTypes.Null)
                  .SetHint(ViewModel.Placeholder)
                  .KeyListener(DigitsKeyListener.GetInstance("0123456789٠١٢٣٤٥٦٧٨٩"));
    }
}
