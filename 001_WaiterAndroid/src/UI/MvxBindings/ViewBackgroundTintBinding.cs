/*
 * Binds a Color as a tint over a view's existing background drawable, recoloring it while keeping
 * its shape.
 */
using Android.Graphics;
using Android.Views;
using MvvmCross.Binding;
using MvvmCross.Platforms.Android.Binding.Target;

namespace WaiterAndroid.UI.MvxBindings
{
    public class ViewBackgroundTintBinding : MvxAndroidTargetBinding<View, Color>
    {
        public const string AttributeName = "BackgroundTint";

        public ViewBackgroundTintBinding(View target) : base(target)
        {
        }

        /// <summary>
        /// Defaults to one-way flow from view model to view, since the binding only pushes values
        /// and reads nothing back.
        /// </summary>
        public override MvxBindingMode DefaultMode => MvxBindingMode.OneWay;

        protected override void SetValueImpl(View target, Color value)
        {
            target.Background.SetTint(value);
        }
    }
}
