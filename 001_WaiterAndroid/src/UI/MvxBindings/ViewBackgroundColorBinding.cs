/*
 * Binds a Color as a view's solid background color under "BackgroundColor"; it works on any View
 * subclass, and a null target is skipped.
 */
using Android.Graphics;
using Android.Views;
using MvvmCross.Platforms.Android.Binding.Target;

namespace WaiterAndroid.UI.MvxBindings
{
    public class ViewBackgroundColorBinding : MvxAndroidTargetBinding<View, Color>
    {
        public const string AttributeName = "BackgroundColor";

        public ViewBackgroundColorBinding(View view) : base(view)
        {
        }

        protected override void SetValueImpl(View target, Color value)
        {
            target?.SetBackgroundColor(value);
        }
    }
}
