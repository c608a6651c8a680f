// Stand-in for the Android SDK (no Android here): android.view.animation's layout animations and their parameters; nothing animates. They share this file.
namespace Android.Views.Animations;

public class LayoutAnimationController : Java.Lang.Object
{
    public class AnimationParameters : Java.Lang.Object
    {
        public int Count { get; set; }

        public int Index { get; set; }
    }
}

public class GridLayoutAnimationController : LayoutAnimationController
{
    public new class AnimationParameters : LayoutAnimationController.AnimationParameters
    {
        public int Column { get; set; }

        public int Row { get; set; }

        public int ColumnsCount { get; set; }

        public int RowsCount { get; set; }
    }
}

public static class AnimationUtils
{
    public static LayoutAnimationController LoadLayoutAnimation(Content.Context context, int id) => new();
}
