/*
 * A vertical list for the choose-waiter page. CreateAdapter returns a plain AppRecyclerViewAdapter
 * whose default template selector gives every item the cell_choose_waiter layout, so no adapter
 * subclass is needed.
 */
using Android.Content;
using Android.Util;
using AndroidX.RecyclerView.Widget;
using WaiterAndroid.UI.SeedWork.RecyclerView;
using RecyclerView = AndroidX.RecyclerView.Widget.RecyclerView;

namespace WaiterAndroid.UI.Pages.ChooseWaiterPage
{
public class ChooseWaiterRecyclerView : AppRecyclerView
{
	public ChooseWaiterRecyclerView(Context context, IAttributeSet attrs) : base(context, attrs)
	{
		SetLayoutManager(new LinearLayoutManager(context));
	}

	protected override AppRecyclerViewAdapter CreateAdapter()
	{
		return new AppRecyclerViewAdapter
		{
			ItemTemplateSelector = new MvvmCross.DroidX.RecyclerView.ItemTemplates.MvxDefaultTemplateSelector(Resource.Layout.cell_choose_waiter)
		};
	}
}
}
