/*
 * Shows the out-of-stock list as a fragment added over the main view's fragment container and kept
 * on the back stack, with back presses sent to the view model's exit command. The list mixes
 * section items and position items. The template selector returns each item's layout id as its
 * view type. The item decoration compares neighbouring view types to choose the vertical gap above
 * each item. It also draws a card divider below a position that is directly followed by a section.
 */
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.OS;
using Android.Util;
using Android.Views;
using AndroidX.AppCompat.Widget;
using AndroidX.RecyclerView.Widget;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using WaiterAndroid.Extensions;
using WaiterAndroid.UI.SeedWork;
using WaiterAndroid.UI.SeedWork.RecyclerView;
using Waiter.Mobile.Core.UI.Pages.Main;
using Waiter.Mobile.Core.UI.Pages.OutOfStockListPage;
using Rect = Android.Graphics.Rect;
using Android.Widget;
using Resource = WaiterAndroid.Resource;

namespace WaiterAndroid.UI.Pages.OutOfStockListPage;

[MvxFragmentPresentation(
    typeof(MainViewModel),
    Resource.Id.fragmentContainer,
    AddToBackStack = true,
    AddFragment = true)]
public class OutOfStockListFragment : AppFragment<OutOfStockListViewModel>
{
    protected override int LayoutId => Resource.Layout.OutOfStockListFragment;

    public override bool HandleBackPressed()
    {
        ViewModel?.ExitCommand.Execute();
        // Returning true reports the press as handled even when ViewModel is null and no command
        // runs.
        return true;
    }
}

public class OutOfStockListItemDecoration : DividerItemDecoration
{
    private readonly Context _context;

    /// <summary>
    /// Unlike the other indents, this one is computed as six times the Indent1 dimension rather
    /// than read from its own resource.
    /// </summary>
    private int Indent6X => _context.GetDimensionPixelSize(Resource.Dimension.Indent1) * 6;
    
    private int Indent4X => _context.GetDimensionPixelSize(Resource.Dimension.Indent4);

    private int Indent3X => _context.GetDimensionPixelSize(Resource.Dimension.Indent3);

    private int Indent2X => _context.GetDimensionPixelSize(Resource.Dimension.Indent2);
    
    public OutOfStockListItemDecoration(Context context, int orientation) : base(context, orientation)
    {
        _context = context;
        // This drawable replaces the default divider, and OnDraw positions it by hand.
        Drawable = context.CompatGetDrawable(Resource.Drawable.divider_card);
    }

    public override void GetItemOffsets(Rect outRect, View view, RecyclerView parent,
        RecyclerView.State state)
    {
        var itemPosition = parent.GetChildAdapterPosition(view);
        // Position 0 (the first item) and -1 (a view with no adapter position) only get the 3X top
        // gap, and neither looks up itemPosition - 1.
        if (itemPosition <= 0)
        {
            outRect.Top = Indent3X;
            return;
        }
        var currentCell = parent.GetAdapter().GetItemViewType(itemPosition);
        var previousCell = parent.GetAdapter().GetItemViewType(itemPosition - 1);

        // A section after a position gets the widest gap; OnDraw places the divider inside it,
        // from 2X to 2X plus the drawable height below the position.
        if (currentCell == Resource.Layout.OutOfStockListTemplate &&
            previousCell == Resource.Layout.OutOfStockListPositionTemplate)
        {
            outRect.Top = Indent6X;
            return;
        }

        // A position directly under its section header sits closer, at 3X.
        if (currentCell == Resource.Layout.OutOfStockListPositionTemplate && 
            previousCell == Resource.Layout.OutOfStockListTemplate)
        {
            outRect.Top = Indent3X;
            return;
        }
            
        // Any other pair, such as two positions or two sections in a row, gets 4X.
        outRect.Top = Indent4X;
    }

    public override void OnDraw(Canvas c, RecyclerView parent, RecyclerView.State state)
    {
        var childCount = parent.ChildCount;
        for (var i = 0; i < childCount; i++)
        {
            var child = parent.GetChildAt(i);
            if (child == null) continue;
            var adapterPosition = parent.GetChildAdapterPosition(child);
            // A child being removed has no adapter position (negative) and gets no divider.
            if (adapterPosition < 0) continue;
            var itemType = parent.GetAdapter().GetItemViewType(adapterPosition);

            // The last attached child gets no divider, because no next item is compared for it.
            if (i >= childCount - 1)
            {
                continue;
            }

            var nextItemType = parent.GetAdapter().GetItemViewType(adapterPosition + 1);
            if (itemType == Resource.Layout.OutOfStockListPositionTemplate && 
                nextItemType == Resource.Layout.OutOfStockListTemplate)
            {
                // Example: child.Bottom 500, Indent2X 16 and an intrinsic height of 2 give a
                // divider from y 516 to 518, as wide as the child.
                Drawable.Bounds = new Rect(child.Left, child.Bottom + Indent2X, child.Right, child.Bottom + Drawable.IntrinsicHeight + Indent2X);
                Drawable.Draw(c);
            }
        }
    }
}

public class OutOfStockListRecyclerView : AppRecyclerView
{
    public OutOfStockListRecyclerView(Context context, IAttributeSet attrs)
        : base(context, attrs)
    {
        // The default LinearLayoutManager constructor lays items out vertically.
        SetLayoutManager(new LinearLayoutManager(Context));
        AddItemDecoration(new OutOfStockListItemDecoration(Context, LinearLayoutManager.Vertical));
    }

    protected override AppRecyclerViewAdapter CreateAdapter()
    {
        return new OutOfStockListRecyclerViewAdapter();
    }
}

public class OutOfStockListRecyclerViewAdapter : AppRecyclerViewAdapter
{
    public OutOfStockListRecyclerViewAdapter()
    {
        ItemTemplateSelector = new OutOfStockListTemplateSelector();
    }
}

public class OutOfStockListTemplateSelector : MvvmCross.DroidX.RecyclerView.ItemTemplates.IMvxTemplateSelector
{
    public int ItemTemplateId { get; set; }

    /// <summary>
    /// The layout id doubles as the view type. Any other object type yields -1.
    /// </summary>
    public int GetItemViewType(object forItemObject)
    {
        if (forItemObject is OutOfStockListSection)
        {
            return Resource.Layout.OutOfStockListTemplate;
        }

        if (forItemObject is OutOfStockListPosition)
        {
            return Resource.Layout.OutOfStockListPositionTemplate;
        }

        return -1;
    }

    /// <summary>
    /// View types from GetItemViewType are layout ids, so the default arm returns them unchanged.
    /// The values 0 and 1 are also mapped to the two layouts.
    /// </summary>
    public int GetItemLayoutId(int fromViewType) => fromViewType switch
    {
        0 => Resource.Layout.OutOfStockListTemplate,
        1 => Resource.Layout.OutOfStockListPositionTemplate,
        _ => fromViewType
    };
}
