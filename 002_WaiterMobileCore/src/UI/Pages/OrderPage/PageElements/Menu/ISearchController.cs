namespace Waiter.Mobile.Core.UI.Pages.OrderPage.PageElements.Menu;

/// <summary>
/// The menu's search: active while the menu shows its results.
/// </summary>
public interface ISearchController
{
    bool IsActive { get; }
}
