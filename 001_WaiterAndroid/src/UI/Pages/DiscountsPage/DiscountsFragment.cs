/*
 * Discounts page shown inside the main activity's fragment container and kept on the back stack.
 * When the view is created, it sets up the toolbar with a back button, the view model's title and
 * top insets, and pads the list for bottom insets. Both the toolbar back button and the system
 * back key close the view model.
 */
using Android.OS;
using Android.Views;
using Waiter.Mobile.Core.UI.Pages.Main;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Waiter.Mobile.Core.UI.Pages.DiscountsPage;
using WaiterAndroid.UI.Extensions;
using WaiterAndroid.UI.SeedWork;
using AndroidX.AppCompat.Widget;
using AndroidX.RecyclerView.Widget;

namespace WaiterAndroid.UI.Pages.DiscountsPage;

#region Attributes

// AddFragment adds this page over the current fragment instead of replacing it, and AddToBackStack
// lets back navigation pop it again.
[MvxFragmentPresentation(ActivityHostViewModelType = typeof(MainViewModel),
    FragmentContentId = Resource.Id.fragmentContainer,
    AddToBackStack = true, AddFragment = true)]

#endregion

public class DiscountsFragment : AppFragment<DiscountsViewModel>
{
    #region Protected Properties

    protected override int LayoutId => Resource.Layout.fragment_discounts;

    #region UI

    /// <summary>
    /// The view is looked up on every access, so the property only works once the fragment's view
    /// exists, as in OnViewCreated.
    /// </summary>
    private DiscountsRecyclerView RecyclerView => FindViewById<DiscountsRecyclerView>(Resource.Id.recyclerView);

    #endregion

    #endregion

    #region Public Methods

    public override void OnViewCreated(View? view, Bundle? savedInstanceState)
    {
        base.OnViewCreated(view, savedInstanceState);

        FindViewById<Toolbar>(Resource.Id.toolbar)
            .SetBackNavigationButton(() => HandleBackPressed())
            .SetTitle(ViewModel.Title)
            .AddTopWindowInsetsListener();

        // Bottom insets keep the last rows clear of the navigation bar.
        RecyclerView.AddBottomWindowInsetsListener();
    }

    /// <summary>
    /// Returning true marks the back press as handled, so the host does not also pop the fragment,
    /// and leaves the closing to the view model.
    /// </summary>
    public override bool HandleBackPressed()
    {
        ViewModel.Close();

        return true;
    }

    #endregion
}
