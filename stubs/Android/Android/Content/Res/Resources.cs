// Stand-in for the Android SDK (no Android here): android.content.res.Resources, the values of the app's Resources/values files,
// and ColorStateList. They share this file.
using Android.StandIn;
using Android.Util;

namespace Android.Content.Res;

public class Resources : Java.Lang.Object
{
    internal static Resources App { get; } = new();

    public DisplayMetrics DisplayMetrics { get; } = new();

    /// <summary>A dimen value ("16dp", "14sp", "2px") in whole pixels.</summary>
    public virtual int GetDimensionPixelSize(int id)
    {
        var value = AppResources.Value(id);
        var number = new string(value.TakeWhile(c => char.IsDigit(c) || c is '.' or '-').ToArray());
        var unit = value[number.Length..].Trim() switch
        {
            "dp" or "dip" => ComplexUnitType.Dip,
            "sp" => ComplexUnitType.Sp,
            _ => ComplexUnitType.Px,
        };
        return (int)Math.Round(TypedValue.ApplyDimension(unit, float.Parse(number, System.Globalization.CultureInfo.InvariantCulture), DisplayMetrics));
    }

    public class NotFoundException : Exception
    {
        public NotFoundException(string message)
            : base(message)
        {
        }
    }
}

public class ColorStateList : Java.Lang.Object
{
    public ColorStateList(int defaultColor) => DefaultColor = defaultColor;

    public int DefaultColor { get; }

    public static ColorStateList ValueOf(int color) => new(color);
}
