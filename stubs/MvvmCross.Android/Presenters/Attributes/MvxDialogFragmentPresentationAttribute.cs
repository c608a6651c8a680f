// Stand-in for MvvmCross' Android platform (not served here): the view model's view is a dialog fragment.
namespace MvvmCross.Platforms.Android.Presenters.Attributes;

[AttributeUsage(AttributeTargets.Class)]
public class MvxDialogFragmentPresentationAttribute : Attribute
{
    /// <summary>Back or a tap outside closes it.</summary>
    public bool Cancelable { get; set; } = true;
}
