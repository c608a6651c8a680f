using System.ComponentModel;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using Microsoft.Extensions.Logging;
using Waiter.Mobile.Core.UI.Pages.OrderPage.ViewModels;
using WaiterAndroid.UI.Extensions;
using WaiterAndroid.UI.SeedWork;

namespace WaiterAndroid.UI.Pages.OrderPage
{
    /// <summary>
    /// Base of the order pages: the order's rows, the toolbar, the menu panel with the search field, and the
    /// contextual bar for selected items. It gives the view model the actions that open and close the menu and the
    /// keyboard, switch the contextual bar and scroll to a row; back closes the menu first, then leaves the order.
    /// </summary>
    public abstract class OrderFragment<TOrderViewModel> : AppFragment<TOrderViewModel>
        where TOrderViewModel : class, IOrderViewModel
    {
        protected readonly ILogger _logger;
        protected ActionMode? _actionMode;
        private bool _orderTakingStarted;

        protected OrderFragment(ILogger logger)
        {
            _logger = logger;
        }

        protected override int LayoutId => Resource.Layout.fragment_order;

        protected Toolbar TopToolbar => FindViewById<Toolbar>(Resource.Id.toolbar);

        protected abstract OrderToolbarMenu GetToolbarMenu(TOrderViewModel viewModel);

        protected abstract ActionMode.ICallback? CreateActionModeCallback();

        public abstract void OnSelectedOrderItemsChanged(int selectedOrderItemsCount);

        public override void OnViewCreated(View view, Bundle? savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            ViewModel.Menu.Show = () => SetMenuVisible(true);
            ViewModel.Menu.Collapse = () => SetMenuVisible(false);
            ViewModel.Menu.HapticFeedback = () => view.PerformHapticFeedback(FeedbackConstants.VirtualKey);
            ViewModel.Search
                .SetShowKeyboardAction(ShowKeyboard)
                .SetHideKeyboardAction(() => RunOnUiThread(HideSoftInput));
            ViewModel.ActionMode.TurnOn = () => RunOnUiThread(TurnOnActionMode);
            ViewModel.ActionMode.TurnOff = () => RunOnUiThread(TurnOffActionMode);
            ViewModel.ActionMode.SelectedOrderItemsChanged = count => RunOnUiThread(() => OnSelectedOrderItemsChanged(count));
            ViewModel.ScrollToElement = element => RunOnUiThread(() =>
                FindViewById<OrderRecyclerView>(Resource.Id.order_items).SmoothScrollToPosition(ViewModel.Elements.IndexOf(element)));
            FindViewById<View>(Resource.Id.open_menu).Click += (_, _) => ViewModel.Menu.EnsureOpen();
            SetToolbarMenu();
        }

        public override void OnResume()
        {
            base.OnResume();
            StartOrderTakingIfNeeded();
        }

        protected override void ViewModelPropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            base.ViewModelPropertyChanged(sender, e);
            if (e.PropertyName == nameof(IOrderViewModel.PageInitialized))
            {
                StartOrderTakingIfNeeded();
            }
        }

        public override bool HandleBackPressed()
        {
            if (ViewModel.Menu.IsVisible)
            {
                ViewModel.Menu.Collapse();
            }
            else
            {
                ViewModel.ExitFromOrderCommand.Execute();
            }

            return true;
        }

        /// <summary>
        /// Builds the toolbar's menu again, so its items follow the view model's current state.
        /// </summary>
        protected void SetToolbarMenu() => RunOnUiThread(() =>
        {
            var toolbarMenu = GetToolbarMenu(ViewModel);
            var toolbar = TopToolbar;
            toolbar.Menu.Clear();
            toolbar.InflateMenu(toolbarMenu.MenuResourceId);
            toolbar.SetOnMenuItemClickListener(toolbarMenu);
            toolbarMenu.SetupMenuItemsVisibility(toolbar);
            toolbarMenu.SetupMenuItemsIcons(toolbar);
        });

        /// <summary>
        /// Once per page, when the order is loaded and the page is on screen.
        /// </summary>
        private void StartOrderTakingIfNeeded()
        {
            if (ViewModel.PageInitialized && IsResumed && !_orderTakingStarted)
            {
                _orderTakingStarted = true;
                ViewModel.StartOrderTakingIfNeeded();
            }
        }

        private void SetMenuVisible(bool visible) => RunOnUiThread(() =>
        {
            FindViewById<View>(Resource.Id.menu_panel).Visibility = visible ? ViewStates.Visible : ViewStates.Gone;
            ViewModel.Menu.IsVisible = visible;
        });

        private void ShowKeyboard() => RunOnUiThread(() =>
        {
            SetMenuVisible(true);
            var search = FindViewById<EditText>(Resource.Id.search);
            search.RequestFocus();
            search.ShowSoftInput();
        });

        private void TurnOnActionMode()
        {
            if (_actionMode == null)
            {
                _actionMode = Activity?.StartActionMode(CreateActionModeCallback());
                ViewModel.ActionMode.IsOn = _actionMode != null;
            }
        }

        /// <summary>
        /// Finishing the bar calls its callback, which turns the mode off again; the field is cleared first so that
        /// second call does nothing more.
        /// </summary>
        private void TurnOffActionMode()
        {
            var actionMode = _actionMode;
            _actionMode = null;
            actionMode?.Finish();
            ViewModel.ActionMode.IsOn = false;
        }

        private void RunOnUiThread(Action action) => Activity?.RunOnUiThread(action);
    }
}
