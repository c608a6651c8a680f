/*
 * Write-off option that charges removed items to another employee. SetSelected stores the chosen
 * user and puts their name into the translated "at the expense of" title. ResetState restores the
 * type name as the title and clears the user.
 */
using Waiter.Shared.Domain.Users;
using Waiter.Shared.Resources;

namespace Waiter.Mobile.Core.UI.Pages.RemoveItems
{
  public class WriteoffOnAnotherEmployeeUI : WriteoffTypeUI
  {
    public WriteoffOnAnotherEmployeeUI(System.Action selectionChanged) : base(global::Waiter.Shared.Domain.Food.WriteoffType.OnAnotherEmployee, selectionChanged)
		{
		}

		public override bool IsChevronVisible => true;
		public User? Employee { get; private set; }

		public override void ResetState()
		{
			base.ResetState();
			Title = GetWriteoffTypeName();
			Employee = null;
		}

		public void SetSelected(User user)
		{
			IsSelected = true;
			Title = string.Format(Translate.AtTheExpenseOf, user.Name);
			Employee = user;
		}
	}
}
