/*
 * Binds a text appearance style resource ID to a TextView, handing it to the TextAppearance
 * extension so the API-level choice of overload lives in one place.
 */
using Android.Widget;
using MvvmCross.Platforms.Android.Binding.Target;
using WaiterAndroid.UI.Extensions;

namespace WaiterAndroid.UI.MvxBindings
{
    public class TextAppearanceMvxBinding : MvxAndroidTargetBinding<TextView, int>
    {
        public const string AttributeName = "TextAppearance";

        public TextAppearanceMvxBinding(TextView view) : base(view)
        {
        }

        protected override void SetValueImpl(TextView target, int resourceTextAppearance)
        {
            target.TextAppearance(resourceTextAppearance);
        }
    }
}
