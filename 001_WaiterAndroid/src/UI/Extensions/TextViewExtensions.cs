/*
 * Fluent TextView helpers; TextAppearance applies a style resource with the API 23+ overload where
 * available and the context-taking overload on older devices.
 */
using System;
using Android.App;
using Android.Widget;

namespace WaiterAndroid.UI.Extensions
{
    public static class TextViewExtensions
    {
        public static TextView SetText(this TextView textView, string value)
        {
            textView.Text = value;
            return textView;
        }

        public static TextView TextAppearance(this TextView textView, int resourceTextAppearance)
        {
            // The single-argument SetTextAppearance exists only from API 23, so older devices pass
            // the application context to resolve the style.
            if (OperatingSystem.IsAndroidVersionAtLeast(23))
            {
                textView.SetTextAppearance(resourceTextAppearance);
            }
            else
            {
                textView.SetTextAppearance(Application.Context, resourceTextAppearance);
            }
            
            return textView;
        }
    }
}
