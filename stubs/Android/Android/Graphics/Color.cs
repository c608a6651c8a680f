// Stand-in for the Android SDK (no Android here): android.graphics.Color as Xamarin binds it, a 32-bit ARGB value.
namespace Android.Graphics;

public readonly struct Color : IEquatable<Color>
{
    private readonly int _argb;

    public Color(int argb) => _argb = argb;

    public Color(byte r, byte g, byte b, byte a) => _argb = (a << 24) | (r << 16) | (g << 8) | b;

    public byte A => (byte)(_argb >> 24);

    public byte R => (byte)(_argb >> 16);

    public byte G => (byte)(_argb >> 8);

    public byte B => (byte)_argb;

    public int ToArgb() => _argb;

    public static implicit operator int(Color color) => color._argb;

    public bool Equals(Color other) => _argb == other._argb;

    public override bool Equals(object? obj) => obj is Color other && Equals(other);

    public override int GetHashCode() => _argb;

    public override string ToString() => $"#{(uint)_argb:X8}";

    public static bool operator ==(Color left, Color right) => left.Equals(right);

    public static bool operator !=(Color left, Color right) => !left.Equals(right);
}
