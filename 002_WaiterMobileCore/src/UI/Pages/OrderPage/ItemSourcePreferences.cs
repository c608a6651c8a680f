/*
 * Stores the new-item source choice in device preferences; reading returns value 0 when nothing
 * has been saved.
 */
using Microsoft.Maui.Storage;

namespace Waiter.Mobile.Core.UI.Pages.OrderPage;

public class ItemSourcePreferences
{
	private const string _key = "Order.NewItem.Source";
	private NewItemSource? _futureItemSource;


	public NewItemSource GetDefaultNewItemSource()
	{
		return (NewItemSource)Preferences.Default.Get(_key, 0);
	}

	public void SaveFutureNewItemSource(NewItemSource source)
	{
		// Only this instance's first save is kept; later calls are ignored.
		if (!_futureItemSource.HasValue)
		{
			_futureItemSource = source;
			Preferences.Default.Set(_key, (int)source);
		}
	}
}
