// Stand-in for the Android SDK (no Android here): android.widget image views; nothing draws. They share this file.
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;

namespace Android.Widget;

public class ImageView : View
{
    public ImageView(Context context)
        : this(context, null)
    {
    }

    public ImageView(Context context, IAttributeSet? attrs)
        : this(context, attrs, 0)
    {
    }

    public ImageView(Context context, IAttributeSet? attrs, int defStyleAttr)
        : base(context, attrs, defStyleAttr)
    {
    }

    /// <summary>The drawable's id, the image shown.</summary>
    public int ImageResource { get; private set; }

    public void SetImageResource(int resId) => ImageResource = resId;

    /// <summary>A colour filter only changes how the image is drawn: nothing happens.</summary>
    public void SetColorFilter(Color color)
    {
    }
}

public class ImageButton : ImageView
{
    public ImageButton(Context context)
        : this(context, null)
    {
    }

    public ImageButton(Context context, IAttributeSet? attrs)
        : base(context, attrs)
        => Clickable = true;
}
