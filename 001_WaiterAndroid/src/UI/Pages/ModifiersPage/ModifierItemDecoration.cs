/*
 * Gives every modifiers grid cell the same spacing on all four sides, read once in pixels.
 */
using Android.Content;
using Android.Graphics;
using AndroidX.RecyclerView.Widget;
using WaiterAndroid.Extensions;

namespace WaiterAndroid.UI.Pages.ModifiersPage
{
    /// <summary>
    /// The same gap around every cell of the modifiers grid.
    /// </summary>
    public class ModifierItemDecoration : RecyclerView.ItemDecoration
    {
        private readonly int _spacing;

        public ModifierItemDecoration(Context context)
        {
            _spacing = context.GetDimensionPixelSize(Resource.Dimension.modifier_spacing);
        }

        public override void GetItemOffsets(Rect outRect, Android.Views.View view, RecyclerView parent, RecyclerView.State state)
        {
            // Neighbouring cells each add their own offset, so the gap between two cells is twice
            // the spacing.
            outRect.Left = outRect.Top = outRect.Right = outRect.Bottom = _spacing;
        }
    }
}
