// Stand-in for the Android SDK (no Android here): android.text (input types, text change events). Its tiny types share this file.
namespace Android.Text;

[Flags]
public enum InputTypes
{
    Null = 0,
    ClassText = 1,
    ClassNumber = 2,
    ClassPhone = 3,
    NumberFlagDecimal = 0x2000,
}

/// <summary>Which keys a text field accepts; the stand-in types text in whole, with no keys.</summary>
public interface IKeyListener
{
}

public interface IEditable : Java.Lang.ICharSequence
{
}

public class SpannableStringBuilder : Java.Lang.Object, IEditable
{
    private readonly string _text;

    public SpannableStringBuilder(string? text) => _text = text ?? string.Empty;

    /// <summary>Styling is drawing: nothing happens.</summary>
    public void SetSpan(Java.Lang.Object? what, int start, int end, SpanTypes flags)
    {
    }

    public override string ToString() => _text;
}

[Flags]
public enum SpanTypes
{
}

public class TextChangedEventArgs : EventArgs
{
    public TextChangedEventArgs(IEnumerable<char>? text, int start, int before, int after)
    {
        Text = text;
        Start = start;
        BeforeCount = before;
        AfterCount = after;
    }

    public IEnumerable<char>? Text { get; }

    public int Start { get; }

    public int BeforeCount { get; }

    public int AfterCount { get; }
}

public class AfterTextChangedEventArgs : EventArgs
{
    public AfterTextChangedEventArgs(IEditable? editable) => Editable = editable;

    public IEditable? Editable { get; }
}
