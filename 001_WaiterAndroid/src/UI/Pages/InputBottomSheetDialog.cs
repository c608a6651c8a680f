using Android.Widget;
using Waiter.Mobile.Core.UI.SeedWork.ViewModels;
using WaiterAndroid.UI.SeedWork;

namespace WaiterAndroid.UI.Pages;

/// <summary>
/// A sheet with one text input bound to the view model's Input and its Done command.
/// </summary>
public abstract class InputBottomSheetDialog<T> : BottomSheetDialogFragment<T> where T : class, IBottomSheetViewModel
{
    protected abstract int EditTextId { get; }

    protected EditText InputField => FindViewById<EditText>(EditTextId);
}
