/*
 * Modifiers page logic around one order product. It fills bindable lists with sizes, group
 * modifiers and single modifiers, wiring a change callback into each. It then checks whether the
 * size or primary modifiers changed, saves the added modifiers, lists the selected non-size
 * modifiers and totals the cost, each from the view model passed in.
 */
using Waiter.Shared.Domain.OrderAggregate;
using System;
using System.Collections.Generic;
using MvvmCross.ViewModels;

namespace Waiter.Mobile.Core.UI.Pages.ModifiersPage
{
    public interface IModifiersHandler
    {
        OrderProduct OrderItem { get; set; }

        bool SizeChanged(ModifiersViewModel viewModel);

        void PopulateWithSizes(List<MvxNotifyPropertyChanged> target, Action selectedSizeChanged);

        void PopulateGroupModifiers(List<MvxNotifyPropertyChanged> target, Action modifierChanged);

        void PopulateSingleModifiers(List<MvxNotifyPropertyChanged> target, Action modifierChanged);

        void SaveAddedModifiers(ModifiersViewModel viewModel);

        List<OrderModifier> GetSelectedNotSizeModifiers(ModifiersViewModel viewModel);

        bool PrimaryModifiersChanged(ModifiersViewModel viewModel);

        decimal GetTotalCost(ModifiersViewModel viewModel);
    }
}
