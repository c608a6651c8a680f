// Stand-in for AndroidX (no Android here): androidx.appcompat.widget.PopupMenu, a menu anchored to a view, holding its items.
using Android.Content;
using Android.Views;
using AndroidX.AppCompat.View.Menu;

namespace AndroidX.AppCompat.Widget;

public class PopupMenu : Java.Lang.Object
{
    private readonly MenuBuilder _menu;

    public PopupMenu(Context? context, Android.Views.View anchor) => _menu = new MenuBuilder(context ?? anchor.Context);

    public IMenu Menu => _menu;

    public MenuInflater MenuInflater { get; } = new();

    /// <summary>The phone shows it until an item is chosen, back is pressed or another popup shows.</summary>
    public void Show() => Android.StandIn.Phone.Popup = this;

    public void Inflate(int menuRes) => _menu.Inflate(menuRes);

    internal IOnMenuItemClickListener? Listener { get; private set; }

    public void SetOnMenuItemClickListener(IOnMenuItemClickListener? listener) => Listener = listener;

    /// <summary>Icons only change how items are drawn: nothing happens.</summary>
    public void SetForceShowIcon(bool forceShowIcon)
    {
    }

    public interface IOnMenuItemClickListener
    {
        bool OnMenuItemClick(IMenuItem? item);
    }
}
