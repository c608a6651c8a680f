/*
 * Write-off option that charges removed items to the house. Selecting it only sets IsSelected and
 * stores no extra data.
 */
namespace Waiter.Mobile.Core.UI.Pages.RemoveItems
{
	public class WriteoffOnHouseUI : WriteoffTypeUI
	{
		public WriteoffOnHouseUI(System.Action selectionChanged) : base(global::Waiter.Shared.Domain.Food.WriteoffType.OnHouse, selectionChanged)
		{
		}

		public void SetSelected()
		{
			IsSelected = true;
		}
	}
}
