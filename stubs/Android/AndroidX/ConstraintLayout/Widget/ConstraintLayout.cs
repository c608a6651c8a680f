// Stand-in for AndroidX (no Android here): androidx.constraintlayout.widget.ConstraintLayout; nothing lays out.
using Android.Content;
using Android.Util;
using Android.Views;

namespace AndroidX.ConstraintLayout.Widget;

public class ConstraintLayout : ViewGroup
{
    public ConstraintLayout(Context context)
        : this(context, null)
    {
    }

    public ConstraintLayout(Context context, IAttributeSet? attrs)
        : base(context, attrs)
    {
    }
}
