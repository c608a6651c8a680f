// Stand-in for the Android SDK (no Android here): android.graphics bitmaps and paint flags; nothing draws. Its tiny types share this file.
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
