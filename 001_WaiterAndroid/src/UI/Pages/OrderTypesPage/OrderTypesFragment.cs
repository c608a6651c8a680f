/*
 * Provides a bottom-sheet dialog fragment bound to OrderTypesViewModel that inflates the
 * OrderTypesPage layout, together with the recycler view used inside it, which stacks items
 * vertically from top to bottom.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Util;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Google.Android.Material.BottomSheet;
using WaiterAndroid.UI.SeedWork;
using WaiterAndroid.UI.SeedWork.RecyclerView;
using Waiter.Mobile.Core.UI.Pages.OrderTypes;
using Android.Widget;

namespace WaiterAndroid.UI.Pages.OrderTypesPage;

public class OrderTypesFragment : BottomSheetDialogFragment<OrderTypesViewModel>
{
    protected override int LayoutId => Resource.Layout.OrderTypesPage;

}

public class OrderTypesRecyclerView : AppRecyclerView
{
    public OrderTypesRecyclerView(Context context, IAttributeSet attrs) : base(context, attrs) 
    {
        SetLayoutManager(new LinearLayoutManager(Context, LinearLayoutManager.Vertical, false));
    }

    /// <summary>
    /// Every item, whatever its type, is shown with the same ButtonItemTemplate layout through a
    /// single-template selector.
    /// </summary>
    protected override AppRecyclerViewAdapter CreateAdapter() =>
        new AppRecyclerViewAdapter{ ItemTemplateSelector = new MvvmCross.DroidX.RecyclerView.ItemTemplates.MvxDefaultTemplateSelector(Resource.Layout.ButtonItemTemplate) };
}
