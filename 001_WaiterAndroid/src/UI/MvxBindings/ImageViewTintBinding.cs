/*
 * Binds a Color to an ImageView as a color filter under "ImageViewTint", tinting the drawn image.
 */
using Android.Graphics;
using Android.Widget;
using MvvmCross.Platforms.Android.Binding.Target;

namespace WaiterAndroid.UI.MvxBindings
{
    public class ImageViewTintBinding : MvxAndroidTargetBinding<ImageView, Color>
    {
        public const string AttributeName = "ImageViewTint";

        public ImageViewTintBinding(ImageView view) : base(view)
        {
        }

        protected override void SetValueImpl(ImageView target, Color value)
        {
            target.SetColorFilter(value);
        }
    }
}
