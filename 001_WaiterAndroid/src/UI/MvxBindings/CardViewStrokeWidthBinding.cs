/*
 * Binds a MaterialCardView's stroke width, taking the bound value in dp and converting it to
 * pixels with the display density.
 */
using Android;
using Android.App;
using Android.Util;
using Google.Android.Material.Card;
using MvvmCross.Platforms.Android.Binding.Target;

namespace WaiterAndroid.UI.MvxBindings
{
    public class CardViewStrokeWidthBinding : MvxAndroidTargetBinding<MaterialCardView, int>
    {
        public const string AttributeName = "StrokeWidth";

        public CardViewStrokeWidthBinding(MaterialCardView target) : base(target)
        {
        }

        protected override void SetValueImpl(MaterialCardView target, int width)
        {
            // ApplyDimension multiplies by the density and the int cast truncates, so 1 dp at
            // density 2.625 gives 2 pixels.
            target.StrokeWidth = (int)TypedValue.ApplyDimension(ComplexUnitType.Dip, width, Application.Context.Resources?.DisplayMetrics);
        }
    }
}
