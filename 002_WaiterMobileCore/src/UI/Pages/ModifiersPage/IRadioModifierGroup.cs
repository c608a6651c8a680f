namespace Waiter.Mobile.Core.UI.Pages.ModifiersPage;

/// <summary>
/// A group of the modifiers page whose options are chosen one at a time.
/// </summary>
public interface IRadioModifierGroup
{
}
