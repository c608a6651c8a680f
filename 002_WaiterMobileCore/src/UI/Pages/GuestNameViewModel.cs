/*
 * Edits a guest's name in an input bottom sheet. Initialize fills the input from the navigation
 * parameter's current name. OK trims the input, writes it back, records an analytics event and
 * closes the sheet.
 */
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Waiter.Mobile.Core.Infrastructure.Analytics;
using Waiter.Mobile.Core.Infrastructure.Logging;
using Waiter.Mobile.Core.UI.Pages.OrderPage.TableService.TableServiceOrderSections;
using Waiter.Mobile.Core.UI.SeedWork.ViewModels;
using Waiter.Shared.Resources;

namespace Waiter.Mobile.Core.UI.Pages
{
	public class GuestNameViewModel : InputBottomSheetViewModel<ObservableGuestSection>
	{
		private readonly ILogger<GuestNameViewModel> _logger = LogHost.GetLogger<GuestNameViewModel>();

		public GuestNameViewModel() {}

		public override string Title => Translate.GuestName;

		public override Task Initialize()
		{
			Input = NavigationParameter.Name;
			return base.Initialize();
		}

		public override Task OnOkClick()
		{
			var value = GetGuestName(Input);
			_logger.LogInformation("Ok сlick. Guest name: '{Name}'", value);

			// Blank or whitespace input leaves the existing name unchanged, but the sheet still
			// closes.
			if (value != null)
			{
				NavigationParameter.SetName(value);
				AppAnalytics.TrackEvent("rename_guest", new() { { "value", value } });
			}

			return NavigationService.Close(this);
		}

		/// <summary>
		/// For example, "  Ann " yields "Ann", while null, "" or "   " yield null.
		/// </summary>
		public static string GetGuestName(string value)
		{
			if (string.IsNullOrWhiteSpace(value))
				return null;

			return value.Trim();
		}
	}
}
