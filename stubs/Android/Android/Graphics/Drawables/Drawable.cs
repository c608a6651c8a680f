// Stand-in for the Android SDK (no Android here): android.graphics.drawable (nothing draws). Its tiny types share this file.
namespace Android.Graphics.Drawables;

public abstract class Drawable : Java.Lang.Object
{
    /// <summary>Tinting is drawing: nothing happens.</summary>
    public virtual void SetTint(int tintColor)
    {
    }

    public Rect Bounds { get; set; } = new();

    public virtual int IntrinsicHeight => -1;

    public virtual int IntrinsicWidth => -1;

    public void SetBounds(int left, int top, int right, int bottom) => Bounds = new Rect(left, top, right, bottom);

    public virtual void Draw(Canvas canvas)
    {
    }
}

/// <summary>A plain colour; also the blank placeholder for the app's drawable resources.</summary>
public class ColorDrawable : Drawable
{
    public ColorDrawable()
    {
    }

    public ColorDrawable(Color color) => Color = color;

    public Color Color { get; set; }
}
