// Stand-in for AndroidX (no Android here): androidx.appcompat.view.menu.MenuBuilder, a menu holding its items (from menu XML).
using Android.StandIn;
using Android.Views;

namespace AndroidX.AppCompat.View.Menu;

public class MenuBuilder : Java.Lang.Object, IMenu
{
    private readonly List<Item> _items = new();

    public MenuBuilder(Android.Content.Context context)
    {
    }

    public IMenuItem? FindItem(int id) => _items.FirstOrDefault(i => i.ItemId == id);

    public void Clear() => _items.Clear();

    /// <summary>The items shown, as (id, title).</summary>
    internal IEnumerable<(int Id, string? Title)> VisibleItems => _items.Where(i => i.IsVisible).Select(i => (i.ItemId, i.Title));

    /// <summary>Icons only change how items are drawn: nothing happens.</summary>
    public void SetOptionalIconsVisible(bool visible)
    {
    }

    /// <summary>Adds the items (android:id, android:title) of Resources/menu/NAME.xml.</summary>
    internal void Inflate(int menuRes)
    {
        foreach (var element in AppResources.Xml(menuRes, "menu").Descendants().Where(e => e.Name.LocalName == "item"))
        {
            var attrs = new XmlAttributeSet(element);
            _items.Add(new Item(
                attrs.GetAttributeResourceValue(LayoutInflater.AndroidNamespace, "id", 0),
                AppResources.Text(attrs.GetAttributeValue(LayoutInflater.AndroidNamespace, "title"))));
        }
    }

    private sealed class Item(int id, string? title) : Java.Lang.Object, IMenuItem
    {
        public int ItemId => id;

        public string? Title { get; private set; } = title;

        public bool IsVisible { get; private set; } = true;

        public IMenuItem? SetTitle(string? title)
        {
            Title = title;
            return this;
        }

        public IMenuItem? SetVisible(bool visible)
        {
            IsVisible = visible;
            return this;
        }

        public IMenuItem? SetIcon(int iconRes) => this;
    }
}
