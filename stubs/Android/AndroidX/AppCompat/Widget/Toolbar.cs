// Stand-in for AndroidX (no Android here): androidx.appcompat.widget.Toolbar, a screen's top bar.
using Android.Content;
using Android.Util;
using Android.Views;

namespace AndroidX.AppCompat.Widget;

public class Toolbar : ViewGroup
{
    public Toolbar(Context context)
        : this(context, null)
    {
    }

    public Toolbar(Context context, IAttributeSet? attrs)
        : base(context, attrs)
    {
    }

    public interface IOnMenuItemClickListener
    {
        bool OnMenuItemClick(IMenuItem? item);
    }
}
