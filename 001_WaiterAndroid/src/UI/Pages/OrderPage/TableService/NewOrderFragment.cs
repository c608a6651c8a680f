using Microsoft.Extensions.Logging;
using Waiter.Mobile.Core.Infrastructure.Logging;
using Waiter.Mobile.Core.UI.Pages.OrderPage.TableService.ViewModels;

namespace WaiterAndroid.UI.Pages.OrderPage.TableService
{
	/// <summary>
	/// Table-service screen for a new order; all behaviour comes from TableOrderFragment.
	/// </summary>
	public class NewOrderFragment : TableOrderFragment<NewOrderViewModel>
	{
		public NewOrderFragment() : base(LogHost.GetLogger<NewOrderFragment>())
		{
		}
	}
}
