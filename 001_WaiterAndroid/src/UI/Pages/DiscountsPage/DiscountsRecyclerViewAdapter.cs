using System;
using Android.Content;
using WaiterAndroid.UI.SeedWork;
using WaiterAndroid.UI.SeedWork.RecyclerView;
using MvvmCross.DroidX.RecyclerView.ItemTemplates;

namespace WaiterAndroid.UI.Pages.DiscountsPage
{
public class DiscountsRecyclerViewAdapter : AsyncRecyclerViewAdapter
{
	public DiscountsRecyclerViewAdapter(Action onDataSetChanged) : base(onDataSetChanged)
	{
		// Every item uses the cell_discount layout, so that layout id is the only view type this
		// adapter ever receives.
		ItemTemplateSelector = new MvxDefaultTemplateSelector(Resource.Layout.cell_discount);
	}

	public override AsyncCell GetAsyncCellForViewType(int viewType, Context context)
	{
		AsyncCell result;
		// Any view type besides cell_discount throws; a new template in the selector needs a
		// matching cell here.
		if (viewType == Resource.Layout.cell_discount)
			result = new DiscountCell(context);
		else
			throw new ArgumentOutOfRangeException(nameof(viewType));

		return result;
	}
}
}
