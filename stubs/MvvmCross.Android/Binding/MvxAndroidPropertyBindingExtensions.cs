// Stand-in for MvvmCross' Android platform (not served here): names of the platform's view targets for fluent bindings.
using Android.Views;

namespace MvvmCross.Platforms.Android.Binding;

public static class MvxAndroidPropertyBindingExtensions
{
    public static string BindVisible(this View view) => "Visible";

    public static string BindClick(this View view) => "Click";
}
