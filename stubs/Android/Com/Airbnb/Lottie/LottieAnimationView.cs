// Stand-in for Lottie (no Android here): com.airbnb.lottie.LottieAnimationView; it keeps the animation's raw id and never plays.
using Android.Content;
using Android.Util;
using Android.Widget;

namespace Com.Airbnb.Lottie;

public class LottieAnimationView : ImageView
{
    public LottieAnimationView(Context context)
        : this(context, null)
    {
    }

    public LottieAnimationView(Context context, IAttributeSet? attrs)
        : base(context, attrs)
    {
    }

    /// <summary>The raw resource id of the animation set last; 0 for none.</summary>
    public int AnimationResId { get; private set; }

    public void SetAnimation(int rawRes) => AnimationResId = rawRes;

    public void PlayAnimation()
    {
    }
}
