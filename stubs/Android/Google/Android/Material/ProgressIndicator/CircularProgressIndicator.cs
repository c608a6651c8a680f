// Stand-in for Material Components (no Android here): com.google.android.material.progressindicator.CircularProgressIndicator; nothing animates.
using Android.Content;
using Android.Util;
using Android.Widget;

namespace Google.Android.Material.ProgressIndicator;

public class CircularProgressIndicator : ProgressBar
{
    public CircularProgressIndicator(Context context)
        : this(context, null)
    {
    }

    public CircularProgressIndicator(Context context, IAttributeSet? attrs)
        : base(context, attrs)
    {
    }
}
