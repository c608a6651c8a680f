/*
 * Binds a raw resource ID to a Lottie view: each valid ID loads that animation and starts playing
 * it at once.
 */
using Com.Airbnb.Lottie;
using MvvmCross.Platforms.Android.Binding.Target;

namespace WaiterAndroid.UI.MvxBindings
{
    public class LottieAnimationBinding : MvxAndroidTargetBinding<LottieAnimationView, int>
    {
        public const string AttributeName = "LottieRawAnimation";

        public LottieAnimationBinding(LottieAnimationView view) : base(view)
        {
        }

        protected override void SetValueImpl(LottieAnimationView lottieAnimationView, int rawAnimation)
        {
            // IDs of 0 or below are ignored, so the view keeps whatever animation it already had.
            if (IsValidResourceId(rawAnimation))
            {
                lottieAnimationView.SetAnimation(rawAnimation);
                lottieAnimationView.PlayAnimation();
            }
        }
        
        private static bool IsValidResourceId(int resourceId)
        {
            return resourceId > 0;
        }
    }
}
