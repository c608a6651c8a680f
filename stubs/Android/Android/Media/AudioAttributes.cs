// Stand-in for the Android SDK (no Android here): android.media.AudioAttributes; the stand-in phone plays no sound.
namespace Android.Media;

public sealed class AudioAttributes : Java.Lang.Object
{
    private AudioAttributes()
    {
    }
}
