// Stand-in for the Android SDK (no Android here): android.text.method.TransformationMethod (e.g. password dots); nothing draws.
namespace Android.Text.Method;

public interface ITransformationMethod
{
}
