/*
 * Table order fragment for AdditionalOrderViewModel. The attribute adds it into MainViewModel's
 * fragmentContainer over the current fragment and puts it on the back stack, and the base gets a
 * logger for this class.
 */
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Waiter.Mobile.Core.Infrastructure.Logging;
using Waiter.Mobile.Core.UI.Pages.Main;
using Waiter.Mobile.Core.UI.Pages.OrderPage.TableService.ViewModels;

namespace WaiterAndroid.UI.Pages.OrderPage.TableService
{
    [MvxFragmentPresentation(typeof(MainViewModel), Resource.Id.fragmentContainer, AddFragment = true, AddToBackStack = true)]
    public class AdditionalOrderFragment : TableOrderFragment<AdditionalOrderViewModel>
    {
        public AdditionalOrderFragment()
            : base(LogHost.GetLogger<AdditionalOrderFragment>())
        {
        }
    }
}
