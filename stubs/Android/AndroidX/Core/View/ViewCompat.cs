// Stand-in for AndroidX (no Android here): androidx.core.view window insets; the stand-in phone has no system bars or
// keyboard, so no insets are ever dispatched. Its tiny types share this file.
using AndroidX.Core.Graphics;

namespace AndroidX.Core.View;

public static class ViewCompat
{
    public static void SetOnApplyWindowInsetsListener(Android.Views.View view, IOnApplyWindowInsetsListener? listener)
    {
    }
}

public interface IOnApplyWindowInsetsListener
{
    WindowInsetsCompat OnApplyWindowInsets(Android.Views.View v, WindowInsetsCompat insets);
}

public class WindowInsetsCompat : Java.Lang.Object
{
    private WindowInsetsCompat()
    {
    }

    public Insets GetInsets(int typeMask) => Insets.None;

    public static class Type
    {
        public static int SystemBars() => 7;

        public static int Ime() => 8;
    }
}
