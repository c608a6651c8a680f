// Stand-in for AndroidX (no Android here): androidx.core.content.ContextCompat, the app's colours and drawables by id.
using Android.Content;
using Android.Content.Res;
using Android.Graphics.Drawables;
using Android.StandIn;

namespace AndroidX.Core.Content;

public static class ContextCompat
{
    /// <summary>The colour of Resources/values (ARGB); throws for an id with no colour value.</summary>
    public static int GetColor(Context context, int id) => AppResources.Color(id);

    public static ColorStateList? GetColorStateList(Context context, int id) => ColorStateList.ValueOf(GetColor(context, id));

    /// <summary>The app's art is not drawn: a blank placeholder.</summary>
    public static Drawable? GetDrawable(Context context, int id) => new ColorDrawable();
}
