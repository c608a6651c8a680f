// Stand-in for MvvmCross' Android platform (not served here): the view model's view is a fragment in a host activity's container view.
namespace MvvmCross.Platforms.Android.Presenters.Attributes;

[AttributeUsage(AttributeTargets.Class)]
public class MvxFragmentPresentationAttribute : Attribute
{
    /// <summary>android.R.id.content, the activity's own content frame.</summary>
    public const int DefaultFragmentContentId = 0x01020002;

    public MvxFragmentPresentationAttribute()
    {
    }

    public MvxFragmentPresentationAttribute(Type activityHostViewModelType, int fragmentContentId)
    {
        ActivityHostViewModelType = activityHostViewModelType;
        FragmentContentId = fragmentContentId;
    }

    /// <summary>The view model of the activity that hosts the fragment; null for whichever activity is current.</summary>
    public Type? ActivityHostViewModelType { get; set; }

    public int FragmentContentId { get; set; } = DefaultFragmentContentId;

    public bool AddToBackStack { get; set; }

    /// <summary>Adds the fragment over the container's fragments instead of replacing them.</summary>
    public bool AddFragment { get; set; }
}
