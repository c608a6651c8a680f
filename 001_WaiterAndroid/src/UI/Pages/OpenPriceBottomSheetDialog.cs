using Android.OS;
using Android.Text;
using Waiter.Mobile.Core.UI.Pages;
using WaiterAndroid.UI.Extensions;

namespace WaiterAndroid.UI.Pages;

/// <summary>
/// The price of an open-price product, typed as a number that may have a fraction.
/// </summary>
public class OpenPriceBottomSheetDialog : InputBottomSheetDialog<OpenPriceViewModel>
{
    protected override int LayoutId => Resource.Layout.input_modal_page;

    protected override int EditTextId => Resource.Id.input_modal_value;

    public override void OnViewCreated(Bundle? savedInstanceState)
    {
        base.OnViewCreated(savedInstanceState);
        InputField.SetInputType(InputTypes.ClassNumber | InputTypes.NumberFlagDecimal);
    }
}
