/*
 * Contextual action bar for table-service orders. On creation it inflates the custom order action
 * menu and titles its delete, mix and split items, then routes each of those clicks to the
 * matching command on the view model's action mode. Mix and split exist only on
 * ITableOrderActionMode, so the generic action mode is cast before use. When Android ends the
 * mode, the view model's TurnOff callback is invoked. Item visibility is decided by
 * TableOrderFragment, not here.
 */
using System;
using Android.Views;
using Android.Widget;
using Microsoft.Extensions.Logging;
using MvvmCross.Platforms.Android.Binding;
using WaiterAndroid.UI.Extensions;
using WaiterAndroid.UI.Pages.OrderPage.FastFood;
using Waiter.Mobile.Core.Infrastructure.Logging;
using Waiter.Mobile.Core.UI.Pages.OrderPage.TableService.TableServicePageElements.ActionMode;
using Waiter.Mobile.Core.UI.Pages.OrderPage.TableService.ViewModels;
using Waiter.Shared.Resources;

namespace WaiterAndroid.UI.Pages.OrderPage.TableService
{
    public class TableOrderActionModeCallback : Java.Lang.Object, ActionMode.ICallback
    {
        private readonly ITableOrderViewModel _viewModel;
        
        private readonly ILogger<FastFoodOrderActionModeCallback> _logger;
        public TableOrderActionModeCallback(ITableOrderViewModel viewModel)
        {
            _viewModel = viewModel;
            _logger = LogHost.GetLogger<FastFoodOrderActionModeCallback>();
        }

        #region Implementation of ActionMode.ICallback

        public bool OnActionItemClicked(ActionMode? mode, IMenuItem? item)
        {
            switch (item.ItemId)
            {
                case Resource.Id.delete_btn:
                {
                    _viewModel.ActionMode.RemoveCommand.Execute();
                    break;
                }
                case Resource.Id.mix_btn:
                {
                    // The cast throws InvalidCastException if the view model's action mode is not
                    // an ITableOrderActionMode.
                    var actionMode = (ITableOrderActionMode) _viewModel.ActionMode;
                    actionMode.MixCommand.Execute();
                    break;
                }
                case Resource.Id.split_btn:
                {
                    var actionMode = (ITableOrderActionMode) _viewModel.ActionMode;
                    actionMode.SplitCommand.Execute();
                    break;
                }
                
                default:
                    // Unknown item ids throw instead of being silently ignored.
                    throw new ArgumentOutOfRangeException(nameof(item.ItemId));
            }

            return true;
        }

        public bool OnCreateActionMode(ActionMode? mode, IMenu? menu)
        {
            _logger.LogInformation("Create action mode.");
            mode.MenuInflater.Inflate(Resource.Menu.actionmode_order_custom, menu);
            menu
                .SetItemTitle(Resource.Id.delete_btn, Translate.Delete)
                .SetItemTitle(Resource.Id.mix_btn, "MIX")
                .SetItemTitle(Resource.Id.split_btn, Translate.Split);
            return true;
        }

        public void OnDestroyActionMode(ActionMode? mode)
        {
            _viewModel.ActionMode.TurnOff.Invoke();
        }

        public bool OnPrepareActionMode(ActionMode? mode, IMenu? menu)
        {
            // False means the menu is unchanged here; TableOrderFragment adjusts item visibility
            // directly on the menu as the selection changes.
            return false;
        }

        #endregion
    }
}
