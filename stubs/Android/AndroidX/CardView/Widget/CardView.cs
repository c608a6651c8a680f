// Stand-in for AndroidX (no Android here): androidx.cardview.widget.CardView, a frame drawn as a card; nothing draws.
using Android.Content;
using Android.Util;
using Android.Widget;

namespace AndroidX.CardView.Widget;

public class CardView : FrameLayout
{
    public CardView(Context context)
        : this(context, null)
    {
    }

    public CardView(Context context, IAttributeSet? attrs)
        : base(context, attrs)
    {
    }

    public void SetCardBackgroundColor(int color)
    {
    }
}
