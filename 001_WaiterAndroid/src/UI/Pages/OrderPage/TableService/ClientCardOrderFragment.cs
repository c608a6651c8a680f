using Waiter.Mobile.Core.Infrastructure.Logging;
using Waiter.Mobile.Core.UI.Pages.OrderPage.TableService.ViewModels;

namespace WaiterAndroid.UI.Pages.OrderPage.TableService
{
    /// <summary>
    /// Table-order screen bound to the client-card view model, logging under its own type.
    /// </summary>
    public class ClientCardOrderFragment : TableOrderFragment<ClientCardOrderViewModel>
    {
        public ClientCardOrderFragment()
            : base(LogHost.GetLogger<ClientCardOrderFragment>())
        {
        }
    }
}
