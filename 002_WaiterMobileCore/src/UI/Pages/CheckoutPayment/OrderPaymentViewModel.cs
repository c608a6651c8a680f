using Waiter.Mobile.Core.UI.SeedWork.ViewModels;
using Waiter.Shared.Domain.OrderAggregate;

namespace Waiter.Mobile.Core.UI.Pages.CheckoutPayment;

/// <summary>
/// Payment of an order, on the server's current copy of it.
/// </summary>
public class OrderPaymentViewModel : ViewModel<Order>
{
}
