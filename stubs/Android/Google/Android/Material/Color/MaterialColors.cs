// Stand-in for Material Components (no Android here): com.google.android.material.color.MaterialColors; the stand-in phone has no themes.
using Android.Content;

namespace Google.Android.Material.Color;

public static class MaterialColors
{
    /// <summary>Theme attributes have no values on the stand-in: throws with the caller's message, as for a theme without the attribute.</summary>
    public static int GetColor(Context context, int colorAttributeResId, string errorMessageComponent)
        => throw new ArgumentException(errorMessageComponent);
}
