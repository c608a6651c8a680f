// Stand-in for Material Components (no Android here): com.google.android.material.card.MaterialCardView; nothing draws.
using Android.Content;
using Android.Util;
using AndroidX.CardView.Widget;

namespace Google.Android.Material.Card;

public class MaterialCardView : CardView
{
    public MaterialCardView(Context context)
        : this(context, null)
    {
    }

    public MaterialCardView(Context context, IAttributeSet? attrs)
        : base(context, attrs)
    {
    }

    public int StrokeWidth { get; set; }
}
