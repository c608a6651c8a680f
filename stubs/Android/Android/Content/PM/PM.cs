// Stand-in for the Android SDK (no Android here): android.content.pm (package manager, manifest enums). Its tiny types share this file.
namespace Android.Content.PM;

public class PackageManager : Java.Lang.Object
{
    public const string FeatureCameraAny = "android.hardware.camera.any";

    internal static PackageManager Phone { get; } = new();

    /// <summary>The stand-in phone has no hardware features (no camera, no fingerprint reader).</summary>
    public virtual bool HasSystemFeature(string featureName) => false;
}

public enum LaunchMode
{
    Multiple = 0,
    SingleTop = 1,
    SingleTask = 2,
    SingleInstance = 3,
}

public enum ScreenOrientation
{
    Unspecified = -1,
    Landscape = 0,
    Portrait = 1,
}
