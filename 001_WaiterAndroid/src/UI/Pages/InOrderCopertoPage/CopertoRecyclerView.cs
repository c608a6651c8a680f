/*
 * Vertical list for the coperto page whose adapter inflates the same cell_coperto layout for every
 * item, whatever its type.
 */
using AndroidX.RecyclerView.Widget;
using Android.Content;
using Waiter.Mobile.Core.UI.Pages.InOrderCopertoPage;
using WaiterAndroid.UI.SeedWork.RecyclerView;
using MvvmCross.DroidX.RecyclerView.ItemTemplates;
using Android.Util;
using RecyclerView = AndroidX.RecyclerView.Widget.RecyclerView;
using Waiter.Mobile.Core.UI.Pages;


namespace WaiterAndroid.UI.Pages.InOrderCopertoPage;

public class CopertoRecyclerView : AppRecyclerView
{
    #region Public Constructors

    public CopertoRecyclerView(Context context, IAttributeSet? attrs) : base(context, attrs)
    {
        // The false argument is reverseLayout, so the first item sits at the top and later items
        // follow downward.
        var layoutManager = new LinearLayoutManager(Context, LinearLayoutManager.Vertical, false);

        SetLayoutManager(layoutManager);
    }

    #endregion

    #region Protected Methods

    protected override AppRecyclerViewAdapter CreateAdapter()
    {
        return new AppRecyclerViewAdapter
        {
            ItemTemplateSelector = new MvxDefaultTemplateSelector(Resource.Layout.cell_coperto)
        };
    }

    #endregion
}
