/*
 * Fragment for scanning marking codes, shown in MainViewModel's fragment container and added to
 * the back stack, together with the recycler view and template selector for its list. The toolbar
 * back arrow and the Back key both run the view model's close command. The selector maps
 * ObservableMarkingOrderItem items to view type 0 and maps that type to the order item layout.
 */
using AndroidX.RecyclerView.Widget;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.DroidX.RecyclerView.ItemTemplates;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Waiter.Mobile.Core.UI.Pages.Main;
using Waiter.Mobile.Core.UI.Pages.ScanMarkingCodePage;
using WaiterAndroid.Extensions;
using WaiterAndroid.UI.Extensions;
using WaiterAndroid.UI.SeedWork;
using WaiterAndroid.UI.SeedWork.RecyclerView;

namespace WaiterAndroid.UI.Pages.ScanMarkingCodePage;

[MvxFragmentPresentation(
    typeof(MainViewModel),
    Resource.Id.fragmentContainer,
    AddToBackStack = true,
    AddFragment = true)]
public class ScanMarkingCodeFragment : AppFragment<ScanMarkingCodeViewModel>
{
    protected override int LayoutId => Resource.Layout.fragment_scan_marking_code;
    
    public override void OnViewCreated(Android.Views.View view, Android.OS.Bundle savedInstanceState)
    {
        base.OnViewCreated(view, savedInstanceState);

        // The toolbar back arrow goes through the same HandleBackPressed path as the hardware Back
        // key.
        FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.toolbar)
            .SetBackNavigationButton(() => HandleBackPressed())
            .SetTitle(ViewModel.Title)
            .AddTopWindowInsetsListener();

        FindViewById<Android.Views.View>(Resource.Id.controls_layout).AddBottomWindowInsetsListener();
    }

    public override bool HandleBackPressed()
    {
        // If ViewModel is null, nothing runs, but true is still returned.
        ViewModel?.CloseCommand.Execute();
        
        return true;
    }
}

public class ScanMarkingCodeRecyclerView : AppRecyclerView
{
    public ScanMarkingCodeRecyclerView(Android.Content.Context context, Android.Util.IAttributeSet attrs) : base(context, attrs)
    {
        SetLayoutManager(new LinearLayoutManager(Context));
    }

    protected override AppRecyclerViewAdapter CreateAdapter()
    {
        return new AppRecyclerViewAdapter
        {
            ItemTemplateSelector = new ScanMarkingCodeTemplateSelector()
        };
    }
}

public class ScanMarkingCodeTemplateSelector : IMvxTemplateSelector
{
    public int ItemTemplateId { get; set; }

    /// <summary>
    /// Any view type other than 0 is returned as-is as the layout id; for example, -1 from
    /// GetItemViewType stays -1.
    /// </summary>
    public int GetItemLayoutId(int viewType)
    {
        return viewType switch
        {
            0 => Resource.Layout.item_scan_marking_code_order,
            
            _ => viewType
        };
    }

    public int GetItemViewType(object item)
    {
        return item switch
        {
            ObservableMarkingOrderItem => 0,
            
            _ => -1
        };
    }
}
