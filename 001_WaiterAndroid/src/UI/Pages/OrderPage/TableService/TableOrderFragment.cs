/*
 * Base fragment for table-service order screens, built on OrderFragment. It rebuilds the toolbar
 * menu when the view model's grouping or course handler changes, and it supplies the table toolbar
 * menu and action-mode callback. On every selection change it retitles the action mode with the
 * count and recomputes whether mix and split are offered. Mix and split are visible only when
 * exactly one dish is selected and the view model allows that operation for it.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Android.Views;
using MvvmCross.Platforms.Android.Binding;
using Microsoft.Extensions.Logging;
using WaiterAndroid.UI.Extensions;
using Waiter.Mobile.Core.UI.Pages.OrderPage.TableService.TableServicePageElements.ActionMode;
using Waiter.Mobile.Core.UI.Pages.OrderPage.TableService.ViewModels;

namespace WaiterAndroid.UI.Pages.OrderPage.TableService
{
	public abstract class TableOrderFragment<TOrderViewModel> : OrderFragment<TOrderViewModel>
		where TOrderViewModel : class, ITableOrderViewModel
	{
		protected TableOrderFragment(ILogger logger) : base(logger)
		{
		}

        protected override void ViewModelPropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            // Base handling runs first. Only Grouping and CourseHandler changes trigger a toolbar
            // rebuild, because TableOrderToolbarMenu's item visibility and group icon depend on
            // them.
            base.ViewModelPropertyChanged(sender, e);

            switch (e.PropertyName)
            {
                case nameof(ITableOrderViewModel.Grouping):
                case nameof(ITableOrderViewModel.CourseHandler):
                    SetToolbarMenu();
                    break;
            }
        }

		protected override OrderToolbarMenu GetToolbarMenu(TOrderViewModel? viewModel)
        {
            return new TableOrderToolbarMenu(viewModel);
        }

        protected override TableOrderActionModeCallback CreateActionModeCallback()
        {
            // ReSharper disable once HeapView.BoxingAllocation
            return new TableOrderActionModeCallback(ViewModel);
        }

        public override void OnSelectedOrderItemsChanged(int selectedOrderItemsCount)
        {
            if (_actionMode == null)
            {
                _logger.LogWarning("No Action Mode.");
                return;
            }
            
            _logger.LogInformation("Selected items {Count}", selectedOrderItemsCount);
            _actionMode.SetTitle(selectedOrderItemsCount.ToString());
            
            // Visibility is refreshed after each selection change because OnPrepareActionMode
            // returns false and never updates the menu itself.
            UpdateActionModeActionsVisibility(_actionMode);
        }

        private void UpdateActionModeActionsVisibility(ActionMode actionMode)
        {
            UpdateMixVisibility(actionMode);
            UpdateSplitVisibility(actionMode);
        }

        public void UpdateMixVisibility(ActionMode actionMode)
        {
            var actionModeSelectedDishes = ViewModel.ActionMode.SelectedDishes;
            var item = actionMode.Menu?.FindItem(Resource.Id.mix_btn);
            if (item == null)
            {
                return;
            }
            
            // The && short-circuits, so IsMixAvailable is reached only when exactly one dish is
            // selected and index 0 exists. For example, two selected dishes hide the item without
            // asking the view model.
            item.SetVisible(actionModeSelectedDishes.Count == 1
                            && ViewModel.IsMixAvailable(actionModeSelectedDishes[0]));
        }

        public void UpdateSplitVisibility(ActionMode actionMode)
        {
            var actionModeSelectedDishes = ViewModel.ActionMode.SelectedDishes;
            var splitVisible = actionModeSelectedDishes.Count == 1
                               && ViewModel.IsOrderItemSplitAllowed(actionModeSelectedDishes.Single());
            actionMode.Menu?.FindItem(Resource.Id.split_btn)
                      ?.SetVisible(splitVisible);
        }
	}
}
