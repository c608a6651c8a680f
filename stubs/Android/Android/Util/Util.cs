// Stand-in for the Android SDK (no Android here): android.util (attribute sets, dimensions, sparse arrays). Its tiny types share this file.
namespace Android.Util;

/// <summary>The attributes of one element of a layout file, as a view's constructor gets them.</summary>
public interface IAttributeSet
{
    int AttributeCount { get; }

    string? GetAttributeName(int index);

    string? GetAttributeValue(int index);

    /// <summary>A null namespace matches the name in any namespace (android:, local:, app:).</summary>
    string? GetAttributeValue(string? namespaceURI, string? name);

    /// <summary>The id of a "@kind/name" value; defaultValue when the attribute is absent or no reference.</summary>
    int GetAttributeResourceValue(string? namespaceURI, string? attribute, int defaultValue);
}

public enum ComplexUnitType
{
    Px = 0,
    Dip = 1,
    Sp = 2,
}

/// <summary>The stand-in phone's screen is of density 1: a dp is a pixel; it is 2400 pixels high.</summary>
public sealed class DisplayMetrics : Java.Lang.Object
{
    public int HeightPixels { get; set; } = 2400;

    public float Density { get; set; } = 1f;

    public float ScaledDensity { get; set; } = 1f;
}

public static class TypedValue
{
    public static float ApplyDimension(ComplexUnitType unit, float value, DisplayMetrics? metrics) => unit switch
    {
        ComplexUnitType.Dip => value * (metrics?.Density ?? 1f),
        ComplexUnitType.Sp => value * (metrics?.ScaledDensity ?? 1f),
        _ => value,
    };
}

public class SparseIntArray : Java.Lang.Object
{
    private readonly Dictionary<int, int> _values = new();

    public void Put(int key, int value) => _values[key] = value;

    public int Get(int key) => _values.GetValueOrDefault(key);

    public void Clear() => _values.Clear();
}
