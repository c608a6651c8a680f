// Stand-in for the Android SDK (no Android here): android.text.method.HideReturnsTransformationMethod (line breaks drawn as spaces); nothing draws.
namespace Android.Text.Method;

public class HideReturnsTransformationMethod : ITransformationMethod
{
}
