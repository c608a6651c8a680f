// Stand-in for the Android SDK (no Android here): android.widget.TextView and EditText, holding their text; typing is setting Text. They share this file.
using System.Diagnostics.CodeAnalysis;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Text;
using Android.Text.Method;
using Android.Util;
using Android.Views;

namespace Android.Widget;

public class TextView : View
{
    private string _text = string.Empty;

    public TextView(Context context)
        : this(context, null)
    {
    }

    public TextView(Context context, IAttributeSet? attrs)
        : this(context, attrs, 0)
    {
    }

    public TextView(Context context, IAttributeSet? attrs, int defStyleAttr)
        : base(context, attrs, defStyleAttr)
    {
    }

    protected TextView(nint javaReference, JniHandleOwnership transfer)
        : base(javaReference, transfer)
    {
    }

    public event EventHandler<TextChangedEventArgs>? TextChanged;

    public event EventHandler<AfterTextChangedEventArgs>? AfterTextChanged;

    /// <summary>Setting other text raises TextChanged, then AfterTextChanged.</summary>
    public string Text
    {
        get => _text;
        [param: AllowNull]
        set
        {
            var before = _text;
            _text = value ?? string.Empty;
            // This stub raises the events only when the text differs. Android's setText tells its
            // watchers even when the text is unchanged, and also sends a before-change notice,
            // which this stub lacks.
            if (before != _text)
            {
                TextChanged?.Invoke(this, new TextChangedEventArgs(_text, 0, before.Length, _text.Length));
                AfterTextChanged?.Invoke(this, new AfterTextChangedEventArgs(new SpannableStringBuilder(_text)));
            }
        }
    }

    public string? Hint { get; set; }

    public int CurrentTextColor { get; private set; } = unchecked((int)0xFF000000);

    public PaintFlags PaintFlags { get; set; } = PaintFlags.AntiAlias;

    public ITransformationMethod? TransformationMethod { get; set; }

    public IKeyListener? KeyListener { get; set; }

    public InputTypes InputType { get; set; }

    public void SetTextColor(Color color) => CurrentTextColor = color;

    /// <summary>Styles only change how text is drawn: nothing happens.</summary>
    public void SetTextAppearance(int resId)
    {
    }

    /// <summary>Styles only change how text is drawn: nothing happens.</summary>
    public void SetTextAppearance(Context? context, int resId)
    {
    }
}

public class EditText : TextView
{
    public EditText(Context context)
        : this(context, null)
    {
    }

    public EditText(Context context, IAttributeSet? attrs)
        : this(context, attrs, 0)
    {
    }

    public EditText(Context context, IAttributeSet? attrs, int defStyleAttr)
        : base(context, attrs, defStyleAttr)
        => InputType = InputTypes.ClassText;
}
