// Stand-in for the Android SDK (no Android here): android.content.Intent, what to start: an activity class or an action with data.
// Its flags and ActivityNotFoundException share this file.
using Android.Runtime;

namespace Android.Content;

public class Intent : Java.Lang.Object
{
    public const string ActionMain = "android.intent.action.MAIN";
    public const string ActionView = "android.intent.action.VIEW";
    public const string CategoryDefault = "android.intent.category.DEFAULT";
    public const string CategoryBrowsable = "android.intent.category.BROWSABLE";
    public const string CategoryLauncher = "android.intent.category.LAUNCHER";

    public Intent()
    {
    }

    public Intent(Context packageContext, Type type) => ComponentType = type;

    public Intent(string? action, Android.Net.Uri? uri = null)
    {
        Action = action;
        Data = uri;
    }

    protected Intent(nint javaReference, JniHandleOwnership transfer)
        : base(javaReference, transfer)
    {
    }

    public string? Action { get; set; }

    public Android.Net.Uri? Data { get; set; }

    public ActivityFlags Flags { get; set; }

    /// <summary>The activity class the intent names (its component); null for an implicit intent.</summary>
    internal Type? ComponentType { get; }

    public Intent AddFlags(ActivityFlags flags)
    {
        Flags |= flags;
        return this;
    }

    public override string ToString() => $"Intent {{ act={Action} dat={Data} cmp={ComponentType?.FullName} }}";
}

[Flags]
public enum ActivityFlags
{
    ClearTask = 0x8000,
    ClearTop = 0x4000000,
    NewTask = 0x10000000,
    SingleTop = 0x20000000,
    NoHistory = 0x40000000,
}

public class ActivityNotFoundException : Exception
{
    public ActivityNotFoundException(string message)
        : base(message)
    {
    }
}
