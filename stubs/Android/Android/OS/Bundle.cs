// Stand-in for the Android SDK (no Android here): android.os.Bundle, a string-keyed bag of values.
namespace Android.OS;

public sealed class Bundle : Java.Lang.Object
{
    private readonly Dictionary<string, object?> _values = new();

    /// <summary>
    /// A null key and an empty key share one slot in this stub, unlike Android, whose bundles keep
    /// a null key apart.
    /// </summary>
    public void PutString(string? key, string? value) => _values[key ?? string.Empty] = value;

    public string? GetString(string? key) => GetString(key, null);

    public string? GetString(string? key, string? defaultValue)
        => _values.TryGetValue(key ?? string.Empty, out var value) && value is string text ? text : defaultValue;

    public void PutStringArray(string? key, string[]? value) => _values[key ?? string.Empty] = value;

    public void PutBundle(string? key, Bundle? value) => _values[key ?? string.Empty] = value;
}
