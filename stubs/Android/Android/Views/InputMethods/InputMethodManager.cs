// Stand-in for the Android SDK (no Android here): android.view.inputmethod.InputMethodManager; the stand-in phone has no soft keyboard. Its tiny types share this file.
using Android.OS;

namespace Android.Views.InputMethods;

public class InputMethodManager : Java.Lang.Object
{
    internal static InputMethodManager Phone { get; } = new();

    /// <summary>There is no keyboard to show: false.</summary>
    public bool ShowSoftInput(View? view, ShowFlags flags) => false;

    /// <summary>There is no keyboard to hide: false.</summary>
    public bool HideSoftInputFromWindow(IBinder? windowToken, HideSoftInputFlags flags) => false;
}

[Flags]
public enum ShowFlags
{
    None = 0,
    Implicit = 1,
    Forced = 2,
}

[Flags]
public enum HideSoftInputFlags
{
    None = 0,
    ImplicitOnly = 1,
    NotAlways = 2,
}
