/*
 * The checkout payment page is added over the current page in the main activity's fragment
 * container and kept on the back stack. Its toolbar shows the view model's title, and its
 * navigation button runs the page's back handling.
 */
using Android.OS;
using Android.Views;
using AndroidX.AppCompat.Widget;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Waiter.Mobile.Core.UI.Pages.CheckoutPayment;
using Waiter.Mobile.Core.UI.Pages.Main;
using WaiterAndroid.UI.Extensions;
using WaiterAndroid.UI.SeedWork;

namespace WaiterAndroid.UI.Pages.CheckoutPage;

[MvxFragmentPresentation(ActivityHostViewModelType = typeof(MainViewModel),
    FragmentContentId = Resource.Id.fragmentContainer,
    AddToBackStack = true, AddFragment = true)]
public class OrderPaymentFragment : AppFragment<OrderPaymentViewModel>
{
    protected override int LayoutId => Resource.Layout.fragment_checkout;

    public override void OnViewCreated(View? view, Bundle? savedInstanceState)
    {
        base.OnViewCreated(view, savedInstanceState);
        FindViewById<Toolbar>(Resource.Id.toolbar)
            .SetBackNavigationButton(HandleBackPressed)
            .SetTitle(ViewModel.Title);
    }
}
