/*
 * Binds a deleted flag to a TextView, striking the text through when true.
 */
using Android.Graphics;
using Android.Widget;
using MvvmCross.Platforms.Android.Binding.Target;

namespace WaiterAndroid.UI.MvxBindings
{
    public class OrderItemVmIsDeletedBinding : MvxAndroidTargetBinding<TextView, bool>
    {
        public const string AttributeName = nameof(OrderItemVmIsDeletedBinding);

        public OrderItemVmIsDeletedBinding(TextView textView) : base(textView)
        {
        }

        protected override void SetValueImpl(TextView textView, bool deleted)
        {
            if (deleted)
            {
                textView.PaintFlags |= PaintFlags.StrikeThruText;
            }
            else
            {
                // The assignment replaces every paint flag with AntiAlias alone, which removes the
                // strike-through along with any other flags set earlier.
                textView.PaintFlags = PaintFlags.AntiAlias;
            }
        }
    }
}
