// Stand-in for AndroidX (no Android here): androidx.biometric.BiometricManager; the stand-in phone has no biometrics enrolled.
using Android.Content;

namespace AndroidX.Biometric;

public class BiometricManager : Java.Lang.Object
{
    public const int BiometricSuccess = 0;
    public const int BiometricErrorNoneEnrolled = 11;

    private BiometricManager()
    {
    }

    public static BiometricManager From(Context context) => new();

    /// <summary>Never BiometricSuccess: none enrolled.</summary>
    public int CanAuthenticate(int authenticators) => BiometricErrorNoneEnrolled;

    public static class Authenticators
    {
        public const int BiometricStrong = 0x0F;
    }
}
