// Stand-in for AndroidX (no Android here): androidx.appcompat.widget.Toolbar, a screen's top bar with its title, navigation button and menu items.
using Android.Content;
using Android.Util;
using Android.Views;
using AndroidX.AppCompat.View.Menu;

namespace AndroidX.AppCompat.Widget;

public class Toolbar : ViewGroup
{
    private readonly MenuBuilder _menu;

    public Toolbar(Context context)
        : this(context, null)
    {
    }

    public Toolbar(Context context, IAttributeSet? attrs)
        : base(context, attrs)
        => _menu = new MenuBuilder(context);

    public IMenu Menu => _menu;

    public string? Title { get; set; }

    public event EventHandler? NavigationClick;

    internal IOnMenuItemClickListener? Listener { get; private set; }

    public void InflateMenu(int resId) => _menu.Inflate(resId);

    public void SetOnMenuItemClickListener(IOnMenuItemClickListener? listener) => Listener = listener;

    public interface IOnMenuItemClickListener
    {
        bool OnMenuItemClick(IMenuItem? item);
    }
}
