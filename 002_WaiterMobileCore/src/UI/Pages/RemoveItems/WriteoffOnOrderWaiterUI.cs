/*
 * Write-off option that charges removed items to the order's waiter. As with the house option,
 * selecting it only sets IsSelected.
 */
namespace Waiter.Mobile.Core.UI.Pages.RemoveItems
{
	public class WriteoffOnOrderWaiterUI : WriteoffTypeUI
	{
		public WriteoffOnOrderWaiterUI(System.Action selectionChanged) : base(global::Waiter.Shared.Domain.Food.WriteoffType.OnOrderWaiter, selectionChanged)
		{
		}

		public void SetSelected()
		{
			IsSelected = true;
		}
	}
}
