// Stand-in for the Android SDK (no Android here): android.text.style.ImageSpan, a drawable in place of text; nothing draws.
using Android.Graphics.Drawables;

namespace Android.Text.Style;

public class ImageSpan(Drawable drawable) : Java.Lang.Object
{
    public Drawable Drawable { get; } = drawable;
}
