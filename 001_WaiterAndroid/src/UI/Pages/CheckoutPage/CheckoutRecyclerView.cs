/*
 * Sets up the checkout page's list with a linear layout manager and a layout animation loaded from
 * anim_layout. Its CheckoutRecyclerViewAdapter is given this view's ShowRecyclerView method, so
 * the adapter can call back into the view.
 */
using Android.Content;
using Android.Util;
using Android.Views.Animations;
using WaiterAndroid.Extensions;
using WaiterAndroid.UI.Extensions;
using WaiterAndroid.UI.SeedWork.RecyclerView;
using RecyclerView = AndroidX.RecyclerView.Widget.RecyclerView;

namespace WaiterAndroid.UI.Pages.CheckoutPage
{
public class CheckoutRecyclerView : AppRecyclerView
{
	public CheckoutRecyclerView(Context context, IAttributeSet attrs) : base(context, attrs)
	{
		this.SetGone();
		this.HasFixedSize(true);
		SetLayoutManager(new AndroidX.RecyclerView.Widget.LinearLayoutManager(Context));
		LayoutAnimation = AnimationUtils.LoadLayoutAnimation(Context, Resource.Anim.anim_layout);
	}

	protected override AppRecyclerViewAdapter CreateAdapter()
	{
		return new CheckoutRecyclerViewAdapter(ShowRecyclerView);
	}
}
}
