using Android.Views;
using AndroidX.AppCompat.Widget;
using MvvmCross.Platforms.Android.Binding;
using WaiterAndroid.UI.Extensions;
using Waiter.Mobile.Core.Domain;
using Waiter.Mobile.Core.UI.Pages.OrderPage.TableService.ViewModels;

namespace WaiterAndroid.UI.Pages.OrderPage.TableService
{
	/// <summary>
	/// Toolbar for table-service orders: add guest, and switching between grouping by guests and
	/// grouping by courses.
	/// </summary>
	public class TableOrderToolbarMenu : OrderToolbarMenu
	{
		private readonly ITableOrderViewModel _viewModel;

		public TableOrderToolbarMenu(ITableOrderViewModel viewModel) : base(viewModel)
		{
			_viewModel = viewModel;
		}

		public override int MenuResourceId => Resource.Menu.ordeer_custom;

		public override bool OnMenuItemClick(IMenuItem? item)
		{
			switch (item?.ItemId)
			{
				case Resource.Id.add_guest:
					{
						_viewModel.AddGuestCommand.Execute();
						return true;
					}
				case Resource.Id.group_mode:
					{
						_viewModel.SwitchGroupingCommand.Execute();
						return true;
					}
			}

			// Items not handled here fall through to the shared order toolbar actions.
			return base.OnMenuItemClick(item);
		}

		public override void SetupMenuItemsVisibility(Toolbar toolbar)
		{
			// Adding a guest makes sense only when dishes are grouped by guests; the grouping
			// switch shows only when kitchen courses are enabled.
			toolbar.SetItemVisibility(Resource.Id.add_guest, _viewModel.Grouping == OrderGrouping.ByGuests);
			toolbar.SetItemVisibility(Resource.Id.group_mode, _viewModel.CourseHandler.KitchenCoursesEnabled);
		}

		public override void SetupMenuItemsIcons(Toolbar toolbar)
		{
			base.SetupMenuItemsIcons(toolbar);
			// The icon shows the current grouping: the by-seats icon while grouped by guests,
			// otherwise the group-all icon.
			var groupModeIcon = _viewModel.Grouping == OrderGrouping.ByGuests
				? Resource.Drawable.ic_btn_group_by_seats
				: Resource.Drawable.ic_btn_group_all;
			toolbar.SetItemIcon(Resource.Id.group_mode, groupModeIcon);
		}
	}
}
