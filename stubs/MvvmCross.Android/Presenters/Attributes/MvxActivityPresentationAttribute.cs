// Stand-in for MvvmCross' Android platform (not served here): the view model's view is an activity (the default for activities).
namespace MvvmCross.Platforms.Android.Presenters.Attributes;

[AttributeUsage(AttributeTargets.Class)]
public class MvxActivityPresentationAttribute : Attribute
{
}
