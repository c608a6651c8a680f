using Android.OS;
using Android.Text;
using Waiter.Mobile.Core.UI.Pages;
using WaiterAndroid.UI.Extensions;

namespace WaiterAndroid.UI.Pages;

/// <summary>
/// The comment of an order line, typed as plain text.
/// </summary>
public class OrderItemCommentBottomSheetDialog : InputBottomSheetDialog<OrderItemCommentViewModel>
{
    protected override int LayoutId => Resource.Layout.input_modal_page;

    protected override int EditTextId => Resource.Id.input_modal_value;

    public override void OnViewCreated(Bundle? savedInstanceState)
    {
        base.OnViewCreated(savedInstanceState);
        InputField.SetInputType(InputTypes.ClassText);
    }
}
