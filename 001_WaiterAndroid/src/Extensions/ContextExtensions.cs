/*
 * Extension helpers on an Android Context that read colors, color state lists, theme colors,
 * dimensions and drawables from resources, mostly through the AndroidX ContextCompat wrappers.
 */
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using AndroidX.Core.Content;
using Google.Android.Material.Color;

namespace WaiterAndroid.Extensions;

public static class ContextExtensions
{
    public static Color CompatGetColor(this Context context, int resourceId)
    {
        // A null context throws here, whereas CompatGetColorStateList returns null for the same
        // case.
        if (context == null)
        {
            throw new System.Exception($"Cannot get {nameof(Color)} for null {nameof(Context)}.");
        }
            
        // ContextCompat returns a packed ARGB int, and wrapping it gives an Android.Graphics.Color
        // value.
        return new Color(ContextCompat.GetColor(context, resourceId));
    }
    
    public static ColorStateList? CompatGetColorStateList(this Context context, int resourceId)
    {
        return context == null ? null : ContextCompat.GetColorStateList(context, resourceId);
    }
    
    public static int GetMaterialColor(this Context context, int colorAttributeResId)
    {
        // This resolves a theme attribute, not a color resource; the message is used when the
        // attribute can't be resolved.
        return MaterialColors.GetColor(context, colorAttributeResId, "Failed to get color from theme attribute.");
    }

    public static int GetDimensionPixelSize(this Context context, int resourceId)
    {
        return context.Resources!.GetDimensionPixelSize(resourceId);
    }
    
    public static Drawable? CompatGetDrawable(this Context context, int resourceId)
    {
        return ContextCompat.GetDrawable(context, resourceId);
    }
}
