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

    public IMenuItem Add(string? title)
    {
        var item = new Item(0, title);
        _items.Add(item);
        return item;
    }

    /// <summary>The items shown, as (id, title).</summary>
    internal IEnumerable<(int Id, string? Title)> VisibleItems => _items.Where(i => i.IsVisible).Select(i => (i.ItemId, i.Title));

    /// <summary>Chooses the first shown item that matches: its own listener, else the menu's listener, is told.</summary>
    internal bool Choose(Func<(int Id, string? Title), bool> matches, Func<IMenuItem, bool>? menuListener)
    {
        var item = _items.FirstOrDefault(i => i.IsVisible && matches((i.ItemId, i.Title)));
        return item != null && (item.Listener?.OnMenuItemClick(item) == true || menuListener?.Invoke(item) == true);
    }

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

        public Java.Lang.ICharSequence? TitleFormatted => Title == null ? null : new Java.Lang.String(Title);

        public IMenuItemOnMenuItemClickListener? Listener { get; private set; }

        public bool IsVisible { get; private set; } = true;

        public IMenuItem? SetTitle(string? title)
        {
            Title = title;
            return this;
        }

        /// <summary>Styled text is kept as its characters, less a leading space that an image covers.</summary>
        public IMenuItem? SetTitle(Java.Lang.ICharSequence? title) => SetTitle(title?.ToString()?.TrimStart());

        public IMenuItem? SetVisible(bool visible)
        {
            IsVisible = visible;
            return this;
        }

        public IMenuItem? SetIcon(int iconRes) => this;

        public IMenuItem? SetIcon(Android.Graphics.Drawables.Drawable? icon) => this;

        public IMenuItem? SetOnMenuItemClickListener(IMenuItemOnMenuItemClickListener? listener)
        {
            Listener = listener;
            return this;
        }
    }
}
