/*
 * Binds a Color to a TextView's text color under "TextColor"; the null-conditional call skips a
 * null target.
 */
using Android.Graphics;
using Android.Widget;
using MvvmCross.Platforms.Android.Binding.Target;

namespace WaiterAndroid.UI.MvxBindings
{
    public class TextViewTextColorBinding : MvxAndroidTargetBinding<TextView, Color>
    {
        public const string AttributeName = "TextColor";

        public TextViewTextColorBinding(TextView textView) : base(textView)
        {
        }

        protected override void SetValueImpl(TextView target, Color value)
        {
            target?.SetTextColor(value);
        }
    }
}
