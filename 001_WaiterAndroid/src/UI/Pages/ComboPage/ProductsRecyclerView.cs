/*
 * A vertical, non-reversed list of combo products in which every row uses cell_combo_product. Rows
 * are separated by dividers drawn with the app's divider drawable.
 */
using Android.Content;
using Android.Util;
using AndroidX.RecyclerView.Widget;
using WaiterAndroid.Extensions;
using MvvmCross.DroidX.RecyclerView.ItemTemplates;
using WaiterAndroid.UI.SeedWork.RecyclerView;
using RecyclerView = AndroidX.RecyclerView.Widget.RecyclerView;

namespace WaiterAndroid.UI.Pages.ComboPage
{
public class ProductsRecyclerView : AppRecyclerView
{
	public ProductsRecyclerView(Context context, IAttributeSet attrs) : base(context, attrs)
	{
		var layoutManager = new LinearLayoutManager(Context, LinearLayoutManager.Vertical, false);
		// The divider takes its orientation from the layout manager, so switching the list to
		// horizontal would also turn the dividers.
		var itemDecoration = new DividerItemDecoration(Context, layoutManager.Orientation);
		itemDecoration.Drawable = Context.CompatGetDrawable(Resource.Drawable.divider);

		SetLayoutManager(layoutManager);
		AddItemDecoration(itemDecoration);
	}

	protected override AppRecyclerViewAdapter CreateAdapter()
	{
		return new AppRecyclerViewAdapter
		{
			ItemTemplateSelector = new MvxDefaultTemplateSelector(Resource.Layout.cell_combo_product)
		};
	}
}
}
