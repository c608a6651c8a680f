/*
 * Registers the existing-order variant of the table-service screen with MvvmCross, so it is added
 * to MainViewModel's fragment container and pushed on the back stack. It passes its own typed
 * logger to the base.
 */
using Microsoft.Extensions.Logging;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Waiter.Mobile.Core.Infrastructure.Logging;
using Waiter.Mobile.Core.UI.Pages.Main;
using Waiter.Mobile.Core.UI.Pages.OrderPage.TableService.ViewModels;

namespace WaiterAndroid.UI.Pages.OrderPage.TableService
{
    /// <summary>
    /// Table-service order screen bound to InstanceTableOrderViewModel; all behaviour comes from
    /// TableOrderFragment.
    /// </summary>
    [MvxFragmentPresentation(typeof(MainViewModel), Resource.Id.fragmentContainer, AddFragment = true, AddToBackStack = true)]
    public class InstanceOrderFragment : TableOrderFragment<InstanceTableOrderViewModel>
    {
        public InstanceOrderFragment() : base(LogHost.GetLogger<InstanceOrderFragment>())
        {
        }
    }
}
