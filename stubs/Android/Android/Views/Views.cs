// Stand-in for the Android SDK (no Android here): android.view's small types (visibility, window, menus, action mode). They share this file.
using Android.OS;
using AndroidX.AppCompat.View.Menu;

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

    /// <summary>An item with no id (0).</summary>
    IMenuItem Add(string? title);

    void Clear();
}

public interface IMenuItem
{
    int ItemId { get; }

    Java.Lang.ICharSequence? TitleFormatted { get; }

    IMenuItem? SetTitle(string? title);

    IMenuItem? SetTitle(Java.Lang.ICharSequence? title);

    IMenuItem? SetVisible(bool visible);

    /// <summary>Icons are drawn: nothing happens.</summary>
    IMenuItem? SetIcon(int iconRes);

    IMenuItem? SetIcon(Android.Graphics.Drawables.Drawable? icon);

    /// <summary>Told first when the item is chosen.</summary>
    IMenuItem? SetOnMenuItemClickListener(IMenuItemOnMenuItemClickListener? listener);
}

public interface IMenuItemOnMenuItemClickListener
{
    bool OnMenuItemClick(IMenuItem item);
}

public enum FeedbackConstants
{
    LongPress = 0,
    VirtualKey = 1,
}

/// <summary>Adds the items of a menu resource to a menu.</summary>
public class MenuInflater : Java.Lang.Object
{
    public void Inflate(int menuRes, IMenu? menu) => (menu as MenuBuilder)?.Inflate(menuRes);
}

/// <summary>
/// A contextual bar over the screen (e.g. for selected items), started by Activity.StartActionMode; the phone
/// chooses its items. Finish ends it and tells its callback.
/// </summary>
public abstract class ActionMode : Java.Lang.Object
{
    public string? Title { get; set; }

    public abstract IMenu? Menu { get; }

    public MenuInflater MenuInflater { get; } = new();

    internal ICallback? Callback { get; init; }

    public abstract void Finish();

    public interface ICallback
    {
        bool OnActionItemClicked(ActionMode? mode, IMenuItem? item);

        bool OnCreateActionMode(ActionMode? mode, IMenu? menu);

        void OnDestroyActionMode(ActionMode? mode);

        bool OnPrepareActionMode(ActionMode? mode, IMenu? menu);
    }
}
