/*
 * Table-service order fragment bound to NewOrderViewModel. The presentation attribute adds it to
 * MainViewModel's fragment container on the back stack, and all behaviour comes from
 * TableOrderFragment.
 */
using Microsoft.Extensions.Logging;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Waiter.Mobile.Core.Infrastructure.Logging;
using Waiter.Mobile.Core.UI.Pages.Main;
using Waiter.Mobile.Core.UI.Pages.OrderPage.TableService.ViewModels;

namespace WaiterAndroid.UI.Pages.OrderPage.TableService
{
	[MvxFragmentPresentation(typeof(MainViewModel), Resource.Id.fragmentContainer, AddFragment = true, AddToBackStack = true)]
	public class NewOrderFragment : TableOrderFragment<NewOrderViewModel>
	{
		public NewOrderFragment() : base(LogHost.GetLogger<NewOrderFragment>())
		{
		}
	}
}
