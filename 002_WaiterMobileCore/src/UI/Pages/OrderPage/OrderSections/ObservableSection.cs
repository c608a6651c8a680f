/*
 * Base for a tappable order section whose selection state and order come from the shared order
 * view model. A tap asks the view model to deselect sections, selects this one and opens the menu.
 * Subclasses supply the identity, name, equality and how each item kind is added.
 */
using System;
using System.Threading.Tasks;
using MvvmCross.ViewModels;
using Waiter.Mobile.Core.UI.Pages.OrderPage.OrderItems;
using Waiter.Mobile.Core.UI.Pages.OrderPage.ViewModels;
using Waiter.Shared.Domain.OrderAggregate;

namespace Waiter.Mobile.Core.UI.Pages.OrderPage.OrderSections
{
    public abstract class ObservableSection : MvxNotifyPropertyChanged, IObservableSection
    {
        private readonly IOrderViewModel _viewModel;
        private bool _isSelected;

        protected ObservableSection(IOrderViewModel viewModel)
        {
            _viewModel = viewModel;
        }

        public bool IsSelected
        {
            // Reads false while action mode is on even if the stored flag is set, so a section
            // selected before action mode starts looks unselected until it ends.
            get => _isSelected && !IsActionMode;
            set => SetProperty(ref _isSelected, value);
        }

        public bool IsActionMode => _viewModel.ActionMode.IsOn;

        public Order Order => _viewModel.Order;

        public abstract Guid Id { get; }

        public abstract string Name { get; }

        public virtual Task OnClick()
        {
            // Taps are ignored while action mode is on, leaving the selection and the menu
            // untouched.
            if (_viewModel.ActionMode.IsOn)
                return Task.CompletedTask;
            _viewModel.DeselectSections();
            IsSelected = true;
            _viewModel.Menu.EnsureOpen();
            return Task.CompletedTask;
        }

        public Task OnLongClick()
        {
            return Task.CompletedTask;
        }

        public abstract Task AddItem(ObservableOrderProduct item);
        public abstract Task AddItem(ObservableOrderCoperto item);
        public abstract Task AddItem(ObservableOrderCombo item);

        public abstract override bool Equals(object obj);
        public abstract override int GetHashCode();
    }
}
