// Stand-in for the Android SDK (no Android here): android.graphics bitmaps, paint flags, canvas and rectangles; nothing draws. Its tiny types share this file.
namespace Android.Graphics;

/// <summary>An image kept as its encoded bytes; nothing decodes or draws it.</summary>
public sealed class Bitmap : Java.Lang.Object
{
    internal Bitmap(byte[] data) => Data = data;

    internal byte[] Data { get; }
}

public static class BitmapFactory
{
    /// <summary>Null for no bytes, as Android gives for data it can't decode.</summary>
    public static Bitmap? DecodeByteArray(byte[] data, int offset, int length)
        => length <= 0 ? null : new Bitmap(data.AsSpan(offset, length).ToArray());
}

[Flags]
public enum PaintFlags
{
    AntiAlias = 1,
    UnderlineText = 8,
    StrikeThruText = 16,
}

public class Canvas : Java.Lang.Object
{
}

public class Rect : Java.Lang.Object
{
    public Rect()
    {
    }

    public Rect(int left, int top, int right, int bottom) => (Left, Top, Right, Bottom) = (left, top, right, bottom);

    public int Left { get; set; }

    public int Top { get; set; }

    public int Right { get; set; }

    public int Bottom { get; set; }

    public void SetEmpty() => (Left, Top, Right, Bottom) = (0, 0, 0, 0);
}
