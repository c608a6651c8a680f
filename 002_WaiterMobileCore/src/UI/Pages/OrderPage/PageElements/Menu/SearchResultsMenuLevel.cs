using Waiter.Mobile.Core.UI.Pages.OrderPage.MenuItems;

namespace Waiter.Mobile.Core.UI.Pages.OrderPage.PageElements.Menu;

/// <summary>
/// The search results menu level.
/// </summary>
/// <param name="Name">The name.</param>
/// <param name="Items">The items.</param>
/// <param name="Previous">The previous.</param>
public record SearchResultsMenuLevel(
   string Name,
   IReadOnlyList<ObservableMenuItem> Items,
   MenuLevel Previous) : MenuLevel(Items, Name, Previous)
{
   /// <summary>
   /// Gets a value indicating whether there is a previous level; always false.
   /// </summary>
   public override bool HasPrevious => false;
}
