// Stand-in for the Android SDK (no Android here): android.text.method.DigitsKeyListener, the keys of a field that takes only the given characters; the stand-in types text in whole, so it filters nothing.
namespace Android.Text.Method;

public class DigitsKeyListener : Java.Lang.Object, IKeyListener
{
    public static DigitsKeyListener GetInstance(string accepted) => new();
}
