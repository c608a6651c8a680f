// Stand-in for the Android SDK (no Android here): java.lang as Xamarin binds it. Its tiny types share this file.
using Android.Runtime;

namespace Java.Lang;

/// <summary>Base of the Java-backed classes; the stand-in has no Java side, so there is no handle.</summary>
public class Object : IDisposable
{
    public Object()
    {
    }

    protected Object(nint javaReference, JniHandleOwnership transfer)
    {
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    protected virtual void Dispose(bool disposing)
    {
    }
}

/// <summary>Text as Java hands it over; ToString gives the characters.</summary>
public interface ICharSequence
{
}

public sealed class String : Object, ICharSequence
{
    private readonly string _value;

    public String(string value) => _value = value;

    public override string ToString() => _value;
}
