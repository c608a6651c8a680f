using System;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Waiter.Mobile.Core.Infrastructure.Analytics;
using Waiter.Mobile.Core.Infrastructure.Logging;
using Waiter.Mobile.Core.UI.AlertDialog;
using Waiter.Mobile.Core.UI.Pages.OrderPage.FastFood.ViewModels;
using Waiter.Mobile.Core.UI.SeedWork.ViewModels;
using Waiter.Shared.Resources;

namespace Waiter.Mobile.Core.UI.Pages
{
	/// <summary>
	/// Renames a fast-food order's tab.
	/// </summary>
	public class OrderNameViewModel : InputBottomSheetViewModel<IFastFoodOrderViewModel>
	{
		private readonly ILogger<OrderNameViewModel> _logger = LogHost.GetLogger<OrderNameViewModel>();

		public override string Title => Translate.OrderName;

		public override Task Initialize()
		{
			// Prefills the field with the tab's current name.
			Input = NavigationParameter.Title;
			return base.Initialize();
		}

		/// <summary>
		/// A blank name keeps the old one; the sheet closes, unless the server does not take the
		/// name.
		/// </summary>
		public override async Task OnOkClick()
		{
			var value = GuestNameViewModel.GetGuestName(Input);
			_logger.LogInformation("Ok click. Order name: '{Name}'", value);
			try
			{
				if (value != null)
				{
					await DoWithProgress(NavigationParameter.RenameTab(value)).ConfigureAwait(false);
					AppAnalytics.TrackEvent(AppAnalytics.Event.OrderRenamed);
				}

				await NavigationService.Close(this).ConfigureAwait(false);
			}
			catch (Exception e)
			{
				_logger.LogError(e, "Failed to rename the order.");
				await Alert.Builder.FromException(e).Show().ConfigureAwait(false);
			}
		}
	}
}
