// Stand-in for the Android SDK (no Android here): android.os.IBinder, here only the token of a window.
namespace Android.OS;

public interface IBinder
{
}
