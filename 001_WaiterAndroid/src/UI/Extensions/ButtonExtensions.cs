/*
 * Sets a button's text and returns the same button, so setup calls can be chained.
 */
using Android.Widget;

namespace WaiterAndroid.UI.Extensions
{
    static class ButtonExtensions
    {
        public static Button SetText(this Button button, string value)
        {
            button.Text = value;
            return button;
        }
    }
}
