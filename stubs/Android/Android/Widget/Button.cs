// Stand-in for the Android SDK (no Android here): android.widget buttons; a compound button toggles on click. They share this file.
using Android.Content;
using Android.Util;

namespace Android.Widget;

public class Button : TextView
{
    public Button(Context context)
        : this(context, null)
    {
    }

    public Button(Context context, IAttributeSet? attrs)
        : this(context, attrs, 0)
    {
    }

    public Button(Context context, IAttributeSet? attrs, int defStyleAttr)
        : base(context, attrs, defStyleAttr)
        => Clickable = true;
}

public abstract class CompoundButton : Button
{
    private bool _checked;

    /// <summary>
    /// This stub ignores attrs. Android's constructor reads android:checked itself, but here
    /// LayoutInflater sets Checked after the view is built.
    /// </summary>
    protected CompoundButton(Context context, IAttributeSet? attrs)
        : base(context, attrs)
    {
    }

    public event EventHandler<CheckedChangeEventArgs>? CheckedChange;

    public bool Checked
    {
        get => _checked;
        set
        {
            if (_checked != value)
            {
                _checked = value;
                CheckedChange?.Invoke(this, new CheckedChangeEventArgs(value));
            }
        }
    }

    public void Toggle() => Checked = !Checked;

    public override bool PerformClick()
    {
        Toggle();
        return base.PerformClick();
    }

    public class CheckedChangeEventArgs : EventArgs
    {
        public CheckedChangeEventArgs(bool isChecked) => IsChecked = isChecked;

        public bool IsChecked { get; }
    }
}

public class CheckBox : CompoundButton
{
    public CheckBox(Context context)
        : this(context, null)
    {
    }

    public CheckBox(Context context, IAttributeSet? attrs)
        : base(context, attrs)
    {
    }
}
