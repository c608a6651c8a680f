// Stand-in for the Android SDK (no Android here): android.text.style.ImageSpan, a drawable in place of text; nothing draws.
using Android.Graphics.Drawables;

namespace Android.Text.Style;

public class ImageSpan : Java.Lang.Object
{
    public ImageSpan(Drawable drawable)
    {
    }
}
