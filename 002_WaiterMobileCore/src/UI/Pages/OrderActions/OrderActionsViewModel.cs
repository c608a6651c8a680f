using Waiter.Mobile.Core.UI.Pages.OrderPage.ViewModels;
using Waiter.Mobile.Core.UI.SeedWork.ViewModels;

namespace Waiter.Mobile.Core.UI.Pages.OrderActions;

/// <summary>
/// The actions sheet of the order page.
/// </summary>
public class OrderActionsViewModel : ViewModel<IOrderViewModel>
{
}
