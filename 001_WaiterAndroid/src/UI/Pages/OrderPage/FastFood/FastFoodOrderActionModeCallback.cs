/*
 * Drives the contextual action bar for fast-food orders. On creation it inflates the order action
 * menu and titles its delete item, it sends delete clicks to the view model's remove command, and
 * when the mode ends it signals the view model through ActionMode.TurnOff.
 */
using System;
using Android.Views;
using Android.Widget;
using Microsoft.Extensions.Logging;
using WaiterAndroid.UI.Extensions;
using Waiter.Mobile.Core.Infrastructure.Logging;
using Waiter.Mobile.Core.UI.Pages.OrderPage.ViewModels;
using Waiter.Shared.Resources;

namespace WaiterAndroid.UI.Pages.OrderPage.FastFood
{
    public class FastFoodOrderActionModeCallback : Java.Lang.Object, ActionMode.ICallback
    {
        private readonly IOrderViewModel _viewModel;

        private readonly ILogger<FastFoodOrderActionModeCallback> _logger;
        public FastFoodOrderActionModeCallback(IOrderViewModel viewModel)
        {
            _viewModel = viewModel;
            _logger = LogHost.GetLogger<FastFoodOrderActionModeCallback>();
        }

        #region Implementation of ActionMode.ICallback

        /// <summary>
        /// Only the delete item is handled; any other item id throws ArgumentOutOfRangeException
        /// rather than being ignored. Returning true marks the click as consumed.
        /// </summary>
        public bool OnActionItemClicked(ActionMode? mode, IMenuItem? item)
        {
            if (item.ItemId == Resource.Id.delete_btn)
            {
                _viewModel.ActionMode.RemoveCommand.Execute();
            }
            else
            {
                throw new ArgumentOutOfRangeException(nameof(item.ItemId));
            }
            
            return true;
        }

        public bool OnCreateActionMode(ActionMode? mode, IMenu? menu)
        {
            _logger.LogInformation("Create action mode.");
            
            mode!.MenuInflater.Inflate(Resource.Menu.actionmode_order, menu);
            // The title is set in code from Translate.Delete, so the shared localized text
            // overrides whatever title the menu resource carries.
            menu.SetItemTitle(Resource.Id.delete_btn, Translate.Delete);
            
            return true;
        }

        public void OnDestroyActionMode(ActionMode? mode)
        {
            // Android calls this however the mode is exited, which keeps the view model's
            // action-mode state in step with the UI.
            _viewModel.ActionMode.TurnOff.Invoke();
        }

        public bool OnPrepareActionMode(ActionMode? mode, IMenu? menu)
        {
            // Returning false tells Android the menu was not changed, so nothing is refreshed
            // here.
            return false;
        }

        #endregion
    }
}
