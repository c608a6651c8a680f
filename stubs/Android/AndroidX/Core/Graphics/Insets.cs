// Stand-in for AndroidX (no Android here): androidx.core.graphics.Insets, the space system bars take at each edge.
namespace AndroidX.Core.Graphics;

public sealed class Insets : Java.Lang.Object
{
    private Insets(int left, int top, int right, int bottom) => (Left, Top, Right, Bottom) = (left, top, right, bottom);

    public static Insets None { get; } = new(0, 0, 0, 0);

    public int Left { get; }

    public int Top { get; }

    public int Right { get; }

    public int Bottom { get; }
}
