/*
 * Three-column grid for the guest info page. A span lookup decides how many columns each item
 * takes, a decoration spaces the items, and a template selector picks each item's cell layout.
 */
using Android.Content;
using Android.Util;
using AndroidX.RecyclerView.Widget;
using WaiterAndroid.UI.Extensions;
using WaiterAndroid.UI.SeedWork.RecyclerView;
using RecyclerView = AndroidX.RecyclerView.Widget.RecyclerView;

namespace WaiterAndroid.UI.Pages.GuestInfoPage;

public class ProductsRecyclerView : AppRecyclerView
{
    #region Public Constructors

    public ProductsRecyclerView(Context context, IAttributeSet? attrs) : base(context, attrs)
    {
        var layoutManager = new GridLayoutManager(Context, 3);

        // The lookup receives this view and the same column count, 3, as the layout manager, so
        // the two numbers must change together.
        layoutManager.SetSpanSizeLookup(new GuestInfoSpanSizeLookup(this, 3));
        AddItemDecoration(new GuestInfoItemDecoration(Context));
        SetLayoutManager(layoutManager);
    }

    #endregion

    #region Protected Methods

    protected override AppRecyclerViewAdapter CreateAdapter()
    {
        return new AppRecyclerViewAdapter
        {
            ItemTemplateSelector = new GuestInfoTemplateSelector()
        };
    }

    #endregion
}
