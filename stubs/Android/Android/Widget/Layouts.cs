// Stand-in for the Android SDK (no Android here): android.widget layouts and the progress bar; nothing measures or draws. They share this file.
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget;

public class FrameLayout : ViewGroup
{
    public FrameLayout(Context context)
        : this(context, null)
    {
    }

    public FrameLayout(Context context, IAttributeSet? attrs)
        : this(context, attrs, 0)
    {
    }

    public FrameLayout(Context context, IAttributeSet? attrs, int defStyleAttr)
        : base(context, attrs, defStyleAttr)
    {
    }
}

/// <summary>
/// This stub reads and keeps no orientation or weights, unlike Android's LinearLayout, which reads
/// android:orientation from attrs.
/// </summary>
public class LinearLayout : ViewGroup
{
    public LinearLayout(Context context)
        : this(context, null)
    {
    }

    public LinearLayout(Context context, IAttributeSet? attrs)
        : base(context, attrs)
    {
    }
}

public class RelativeLayout : ViewGroup
{
    public RelativeLayout(Context context)
        : this(context, null)
    {
    }

    public RelativeLayout(Context context, IAttributeSet? attrs)
        : this(context, attrs, 0)
    {
    }

    public RelativeLayout(Context context, IAttributeSet? attrs, int defStyleAttr)
        : this(context, attrs, defStyleAttr, 0)
    {
    }

    public RelativeLayout(Context context, IAttributeSet? attrs, int defStyleAttr, int defStyleRes)
        : base(context, attrs, defStyleAttr, defStyleRes)
    {
    }

    protected RelativeLayout(nint javaReference, JniHandleOwnership transfer)
        : base(javaReference, transfer)
    {
    }
}

public class ProgressBar : View
{
    public ProgressBar(Context context)
        : this(context, null)
    {
    }

    public ProgressBar(Context context, IAttributeSet? attrs)
        : base(context, attrs)
    {
    }
}
