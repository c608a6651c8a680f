/*
 * Draws a separator only below RecyclerView rows whose adapter view type equals the
 * TableServiceTrackedOrderView layout id, and reserves space only under those rows. The
 * constructor replaces the default divider with separator_drawable. OnDraw paints the separator
 * and GetItemOffsets makes matching room, and both use NeedDivider to decide.
 */
using Android.Content;
using Android.Graphics;
using AndroidX.RecyclerView.Widget;
using WaiterAndroid.Extensions;
using WaiterAndroid.UI.TemplateSelector;

namespace WaiterAndroid.UI.Pages.OrderPage
{
    public class OrderRecyclerViewItemDecoration : DividerItemDecoration
    {
        public OrderRecyclerViewItemDecoration(Context context, int orientation)
            : base(context, orientation)
        {
            Drawable = context.CompatGetDrawable(Resource.Drawable.separator_drawable);
        }

        public override void OnDraw(Canvas c, RecyclerView parent, RecyclerView.State state)
        {
            int childCount = parent.ChildCount;

            for (int i = 0; i < childCount; i++)
            {
                var child = parent.GetChildAt(i);
                int position = parent.GetChildAdapterPosition(child);
                int itemType = parent.GetAdapter().GetItemViewType(position);

                if (NeedDivider(itemType))
                {
                    // The band starts at the child's bottom edge and is as tall as the drawable,
                    // e.g. a child ending at y=200 with a 2px drawable gets a band from 200 to 202
                    // across the child's width.
                    Drawable.Bounds = new Rect(child.Left, child.Bottom, child.Right, child.Bottom + Drawable.IntrinsicHeight);
                    Drawable.Draw(c);
                }
            }
        }

        public override void GetItemOffsets(Rect outRect, Android.Views.View view, RecyclerView parent, RecyclerView.State state)
        {
            int itemPosition = parent.GetChildAdapterPosition(view);
            int itemType = parent.GetAdapter().GetItemViewType(itemPosition);

            // Other rows get zero offsets and sit flush, while divider rows take the base class's
            // spacing for the drawable.
            if (!NeedDivider(itemType))
                outRect.SetEmpty();
            else
                base.GetItemOffsets(outRect, view, parent, state);
        }

        private bool NeedDivider(int viewType)
        {
            return viewType == Resource.Layout.TableServiceTrackedOrderView;
        }
    }
}
