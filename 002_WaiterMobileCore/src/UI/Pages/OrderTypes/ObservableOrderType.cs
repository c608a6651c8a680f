/*
 * Wraps an order type for a bindable selection list, and assigning IsSelected raises
 * property-change notification through MvvmCross when the value changes.
 */
using MvvmCross.ViewModels;
using Waiter.Mobile.Core.UI.SeedWork;
using Waiter.Shared.Domain.OrderAggregate;

namespace Waiter.Mobile.Core.UI.Pages.OrderTypes;

public class ObservableOrderType(OrderType orderType) : MvxNotifyPropertyChanged, ISelectedContainedButton
{
	private bool _selected;

	public OrderType OrderType { get; } = orderType;

	public bool IsSelected
	{
		get => _selected;
		set => SetProperty(ref _selected, value);
	}

	public string Name => OrderType.Name;
}
