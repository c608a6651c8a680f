/*
 * MvvmCross target binding for a CardView's background color under the "CardBackgroundColor"
 * attribute, passing each bound Color to the card as its packed ARGB int.
 */
using Android.Graphics;
using AndroidX.CardView.Widget;
using MvvmCross.Platforms.Android.Binding.Target;

namespace WaiterAndroid.UI.MvxBindings
{
    public class CardBackgroundColorBinding : MvxAndroidTargetBinding<CardView, Color>
    {
        public const string AttributeName = "CardBackgroundColor";

        public CardBackgroundColorBinding(CardView view) : base(view)
        {
        }

        protected override void SetValueImpl(CardView cardView, Color value)
        {
            cardView.SetCardBackgroundColor((int)value);
        }
    }
}
