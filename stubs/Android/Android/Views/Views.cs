// Stand-in for the Android SDK (no Android here): android.view's small types (visibility, window, menus, action mode). They share this file.
using Android.OS;

namespace Android.Views;

public enum ViewStates
{
    Visible = 0,
    Invisible = 4,
    Gone = 8,
}

/// <summary>An activity's or a dialog's window: its decor view holds the content.</summary>
public class Window : Java.Lang.Object
{
    internal Window(ViewGroup decorView)
    {
        DecorView = decorView;
        decorView.OwnWindowToken = new Token();
    }

    public View DecorView { get; }

    private sealed class Token : IBinder
    {
    }
}

public interface IMenu
{
    IMenuItem? FindItem(int id);
}

public interface IMenuItem
{
    int ItemId { get; }

    IMenuItem? SetTitle(string? title);

    IMenuItem? SetVisible(bool visible);
}

/// <summary>A contextual bar over the screen (e.g. for selected items).</summary>
public abstract class ActionMode : Java.Lang.Object
{
    public string? Title { get; set; }
}
