/*
 * Adds vertical spacing around each item of the coperto list, using Margin split between the top
 * and the bottom of the item.
 */
using Android.Graphics;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using static AndroidX.RecyclerView.Widget.RecyclerView;

namespace WaiterAndroid.UI.Pages.NewCopertoOrderPage
{
    public class CopertoItemMarginDecoration : ItemDecoration
    {
        public int Margin { get; set; }

        public override void GetItemOffsets(
            Rect outRect,
            View view,
            RecyclerView parent,
            State state)
        {
            var position = parent.GetChildAdapterPosition(view);
            if (position == 0)
            {
                outRect.Bottom = Margin / 2;
            }

            // Each item ends up with Margin / 2 above and below, so two neighbours sit Margin
            // apart; integer division drops an odd pixel, e.g. Margin 15 gives 7 per side.
            outRect.Bottom = outRect.Top = Margin / 2;
        }
    }
}
