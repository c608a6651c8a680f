// Stand-in for the Android SDK (no Android here): the manifest attributes Xamarin reads ([Activity], [IntentFilter], [Application], [Service]); the stand-in phone reads them too. They share this file.
using Android.Content.PM;

namespace Android.App;

[AttributeUsage(AttributeTargets.Class, Inherited = false)]
public sealed class ActivityAttribute : Attribute
{
    public bool Exported { get; set; }

    public string? Label { get; set; }

    public LaunchMode LaunchMode { get; set; }

    /// <summary>The activity started by the launcher (Phone.Launch()).</summary>
    public bool MainLauncher { get; set; }

    /// <summary>Finished as soon as another activity starts over it.</summary>
    public bool NoHistory { get; set; }

    public ScreenOrientation ScreenOrientation { get; set; }

    public string? Theme { get; set; }
}

[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = false)]
public sealed class IntentFilterAttribute : Attribute
{
    public IntentFilterAttribute(string[] actions) => Actions = actions;

    public string[] Actions { get; }

    public bool AutoVerify { get; set; }

    public string[]? Categories { get; set; }

    public string? DataHost { get; set; }

    public string? DataScheme { get; set; }
}

[AttributeUsage(AttributeTargets.Class, Inherited = false)]
public sealed class ApplicationAttribute : Attribute
{
    public string? Label { get; set; }
}

[AttributeUsage(AttributeTargets.Class, Inherited = false)]
public sealed class ServiceAttribute : Attribute
{
    public bool Exported { get; set; }
}
