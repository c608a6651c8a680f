/*
 * Bottom-sheet dialog for the coperto page that supplies only its layout to the base dialog class.
 */
using Android.OS;
using Waiter.Mobile.Core.UI.Pages.InOrderCopertoPage;
using WaiterAndroid.UI.Extensions;
using WaiterAndroid.UI.SeedWork;

namespace WaiterAndroid.UI.Pages.InOrderCopertoPage;

public class InOrderCopertoFragment : BottomSheetDialogFragment<InOrderCopertoViewModel>
{

    protected override int LayoutId => Resource.Layout.fragment_in_order_coperto;
}
