/*
 * Vertical list for the discounts page that starts hidden. It uses the discounts adapter and
 * passes it ShowRecyclerView, so the adapter can make the list visible later.
 */
using Android.Content;
using Android.Util;
using AndroidX.RecyclerView.Widget;
using WaiterAndroid.UI.Extensions;
using WaiterAndroid.UI.SeedWork.RecyclerView;

namespace WaiterAndroid.UI.Pages.DiscountsPage;

public class DiscountsRecyclerView : AppRecyclerView
{
    #region Public Constructors

    public DiscountsRecyclerView(Context context, IAttributeSet? attrs) : base(context, attrs)
    {
        this.SetGone();
        // With a fixed size, item changes do not force the list to measure itself again.
        this.HasFixedSize(true);
        SetLayoutManager(new LinearLayoutManager(Context));
    }

    #endregion

    protected override AppRecyclerViewAdapter CreateAdapter()
    {
        return new DiscountsRecyclerViewAdapter(ShowRecyclerView);
    }
}
