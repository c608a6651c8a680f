// Stand-in for Material Components (no Android here): a button in the Material style.
using Android.Content;
using Android.Util;
using Android.Widget;

namespace Google.Android.Material.Button;

public class MaterialButton(Context context, IAttributeSet? attrs) : global::Android.Widget.Button(context, attrs)
{
}
