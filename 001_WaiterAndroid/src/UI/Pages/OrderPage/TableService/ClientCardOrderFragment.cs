/*
 * Table order fragment for ClientCardOrderViewModel. It is added into MainViewModel's
 * fragmentContainer and kept on the back stack, so Back returns to the previous screen, and the
 * base gets a class-specific logger.
 */
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Waiter.Mobile.Core.Infrastructure.Logging;
using Waiter.Mobile.Core.UI.Pages.Main;
using Waiter.Mobile.Core.UI.Pages.OrderPage.TableService.ViewModels;

namespace WaiterAndroid.UI.Pages.OrderPage.TableService
{
    [MvxFragmentPresentation(typeof(MainViewModel), Resource.Id.fragmentContainer, AddFragment = true, AddToBackStack = true)]
    public class ClientCardOrderFragment : TableOrderFragment<ClientCardOrderViewModel>
    {
        public ClientCardOrderFragment()
            : base(LogHost.GetLogger<ClientCardOrderFragment>())
        {
        }
    }
}
