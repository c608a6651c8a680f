using System.Collections.Generic;
using System.Linq;
using Waiter.Mobile.Core.UI.Pages.OrderPage.MenuItems;

namespace Waiter.Mobile.Core.UI.Pages.OrderPage.PageElements.Menu;

/// <summary>
/// Record equality also compares Previous, so it walks the whole back chain.
/// </summary>
public record MenuLevel(IReadOnlyList<ObservableMenuItem> Items, string? Name, MenuLevel? Previous)
{
	/// <summary>
	/// A tab's top level: no name, nothing to go back to.
	/// </summary>
	public MenuLevel(IReadOnlyList<ObservableMenuItem> items) : this(items, null, null)
	{
	}

	/// <summary>
	/// Builds a new root level on every access.
	/// </summary>
	public static MenuLevel Empty => new([], null, null);

	public virtual bool HasPrevious => Previous != null;

	public bool HasItems => Items.Any();
}

public record MenuTab(string Name, IReadOnlyList<ObservableMenuItem> Items);
