/*
 * Builds the rows of a modifier-editing list for one order product and writes the user's choices
 * back onto that product. Setting OrderItem resolves the product's stored modifiers against the
 * current menu. Each Populate method then appends a header and its child rows to a shared target
 * list and re-applies the stored amounts or selection. The remaining methods read the
 * ModifiersViewModel's groups back to save, compare or price them. OrderItem must be set before
 * any other member is used, because its getter throws while unset.
 */
using Microsoft.Extensions.Logging;
using MvvmCross.ViewModels;
using Waiter.Mobile.Core.Application.MenuRepositoryManager;
using Waiter.Mobile.Core.Infrastructure.Logging;
using Waiter.Mobile.Core.UI.Pages.ModifiersPage.ModifierTypes;
using Waiter.Shared.Domain.MenuAggregate;
using Waiter.Shared.Domain.OrderAggregate;

namespace Waiter.Mobile.Core.UI.Pages.ModifiersPage;

public class ModifiersHandler : IModifiersHandler
{
    private IMenuService _menuService;
    private readonly ILogger<ModifiersHandler> _logger;
    private OrderProduct _orderItem;
    /// <summary>
    /// Rebuilt only when OrderItem is assigned. The populate methods read it to restore what the
    /// order already holds.
    /// </summary>
    private IReadOnlyList<OrderModifierExtended> _orderItemModifiersExtended;

    public ModifiersHandler(
        IMenuService menuService
    )
    {
        _menuService = menuService;
        _logger = LogHost.GetLogger<ModifiersHandler>();
    }

    public OrderProduct OrderItem
    {
        get => _orderItem ?? throw new InvalidOperationException();
        // The extended list is computed from the menu at assignment time. A later menu change is
        // not seen until the item is set again.
        set
        {
            _orderItem = value;
            _orderItemModifiersExtended = value.GetExtendedOrderModifiers(_menuService.Menu);
        }
    }
    
    public void PopulateWithSizes(List<MvxNotifyPropertyChanged> target, Action selectedSizeChanged)
    {
        _logger.LogInformation(nameof(PopulateWithSizes));
        // Sizes are shown in ascending Index order. A product with no sizes adds no header and no
        // rows.
        var availableSizes = _menuService.Menu.GetSizes(OrderItem.Product).OrderBy(x => x.Index).ToList();
        if (availableSizes.Count == 0)
            return;

        var sizesHeader = new ModifierSizeGroupHeader(
            availableSizes, 
            OrderItem.Size, 
            selectedSizeChanged
        );
        // Each header is added before its rows, so the flat list keeps every group's rows directly
        // under their header.
        target.Add(sizesHeader);
        target.AddRange(sizesHeader.Sizes);
    }

    public void PopulateGroupModifiers(List<MvxNotifyPropertyChanged> target, Action modifierChanged)
    {
        _logger.LogInformation(nameof(PopulateGroupModifiers));
        foreach (var group in _menuService.Menu.GetGroupModifiers(OrderItem.Product))
        {
            // A limit of exactly one choice gives a radio group. Any other MaxAmount, including
            // zero or values above one, gives a checkbox group.
            if (group.MaxAmount == 1)
            {
                PopulateRadioGroupModifiers(target, modifierChanged, group);
            }
            else
            {
                PopulateCheckboxGroupModifiers(target, modifierChanged, group);
            }
        }
    }

    public void PopulateCheckboxGroupModifiers(
        List<MvxNotifyPropertyChanged> target, 
        Action modifierChanged, 
        ModifierGroupChild group)
    {
        _logger.LogInformation(nameof(PopulateCheckboxGroupModifiers));
        // Stored modifiers are matched to this group by comparing their ModifierGroupFixedId with
        // the group's Id.
        var existingGroupModifiers = _orderItemModifiersExtended.Where(x => x.ModifierGroupFixedId == group.Id).ToList();
        var section = new CheckboxModifierGroupHeader(group, existingGroupModifiers, modifierChanged);
        target.Add(section);
        target.AddRange(section.Modifiers);
        
        // Stored amounts are applied after the rows exist. This lets the header update its own
        // rows through ChangeModifierAmount.
        foreach (var existingGroupModifier in existingGroupModifiers)
        {
            section.ChangeModifierAmount(existingGroupModifier.Product, existingGroupModifier.Amount);
        }
    }

    public void PopulateRadioGroupModifiers(
        List<MvxNotifyPropertyChanged> sections, 
        Action modifierChanged, 
        ModifierGroupChild group
    )
    {
        var existingGroupModifiers = _orderItemModifiersExtended.Where(x => x.ModifierGroupFixedId == group.Id).ToList();
        var section = new RadioModifierGroupHeader(group, existingGroupModifiers, modifierChanged);
        sections.Add(section);
        sections.AddRange(section.Modifiers);

        // Only the first stored modifier with a positive amount becomes the selection. Any further
        // positive ones are ignored.
        var selectedModifier = existingGroupModifiers.FirstOrDefault(x => x.Amount > 0);
        if (selectedModifier != null)
        {
            section.ChangeSelectedModifier(selectedModifier.Product);
        }
    }

    public void PopulateSingleModifiers(List<MvxNotifyPropertyChanged> target, Action modifierChanged)
    {
        // This is a deferred query, so it is evaluated again inside the Select below and again in
        // the loop.
        var existingSingleModifiers = _orderItemModifiersExtended.Where(x => x.IsSingle);
        
        var singleModifiers = _menuService.Menu.GetSimpleModifiers(OrderItem.Product);
        if (singleModifiers.Any())
        {
            // Every simple menu modifier gets a row with amount 0 and an empty group id. A row
            // reuses the stored modifier's Id when the product ids match, otherwise it gets a
            // fresh Guid. The real amounts are restored in the loop below.
            var section = new SingleModifierGroupHeader(
                singleModifiers.Select(x => new OrderModifierExtended(
                    existingSingleModifiers.FirstOrDefault(e => e.ModifierChild.Product.Id == x.Product.Id)?.Id ?? Guid.NewGuid(),
                    x,
                    0,
                    Guid.Empty
                )).ToList(),
                modifierChanged
            );
            target.Add(section);
            target.AddRange(section.Modifiers);
            
            foreach (var existingSingleModifier in existingSingleModifiers)
            {
                section.ChangeModifierAmount(existingSingleModifier.Product, existingSingleModifier.Amount);
            }
        }
    }

    public void SaveAddedModifiers(ModifiersViewModel viewModel)
    {
        // The size is touched only when a sizes group exists. A group with no selected size clears
        // the order's size.
        if (viewModel.SizesGroup != null)
            OrderItem.Size = viewModel.SizesGroup.SelectedSize?.ProductSizeDto;
        OrderItem.Modifiers = GetSelectedNotSizeModifiers(viewModel);
    }

    public List<OrderModifier> GetSelectedNotSizeModifiers(ModifiersViewModel viewModel)
    {
        var selectedNotSizeModifiers = new List<OrderModifier>();
        // A group whose required condition is unmet contributes none of its selections, so saving
        // drops them.
        if (viewModel.SingleModifiersGroup != null && 
            viewModel.SingleModifiersGroup.RequiredSatisfied
           )
        {
            var selectedSingleModifiers = viewModel.SingleModifiersGroup.Modifiers
                .Where(x => x.Amount > 0)
                .Select(x => x.Dto);
            selectedNotSizeModifiers.AddRange(selectedSingleModifiers);
        }
        foreach (var group in viewModel.RadioModifierGroups.Where(x => x.RequiredSatisfied))
        {
            var radioModifier = group.Modifiers.FirstOrDefault(x => x.Selected);
            if (radioModifier != null)
            {
                selectedNotSizeModifiers.Add(radioModifier.Dto);
            }
        }
        foreach (var group in viewModel.CheckboxModifierGroups.Where(x => x.RequiredSatisfied))
        {
            var groupModifiers = group.Modifiers
                .Where(x => x.Amount > 0)
                .Select(x => x.Dto);
            selectedNotSizeModifiers.AddRange(groupModifiers);
        }
        return selectedNotSizeModifiers;
    }

    public bool SizeChanged(ModifiersViewModel viewModel)
    {
        // Sizes are compared by Id. Both missing gives false; an order size with no sizes group
        // gives true.
        return OrderItem.Size?.Id != viewModel.SizesGroup?.SelectedSize?.Id;
    }

    public bool PrimaryModifiersChanged(ModifiersViewModel viewModel)
    {
        var addedSelectedNotSizeModifiers = GetSelectedNotSizeModifiers(viewModel);
        // A different count means a change. For example, two stored modifiers against three
        // selected returns true without comparing items.
        if (OrderItem.Modifiers.Count != addedSelectedNotSizeModifiers.Count) return true;

        foreach (var addedModifier in addedSelectedNotSizeModifiers)
        {
            // Each selection is looked up by product Id together with group id, and then its
            // amount is compared.
            var existingModifier = OrderItem.Modifiers.FirstOrDefault(x =>
                x.Product.Id == addedModifier.Product.Id && x.ModifierGroupFixedId == addedModifier.ModifierGroupFixedId
            );
            if (existingModifier == null || existingModifier.Amount != addedModifier.Amount) return true;
        }

        return false;
    }

    public decimal GetTotalCost(ModifiersViewModel viewModel)
    {
        // An open price overrides the product price. For example, with no sizes group, a base of
        // 10 and section costs of 2 and null, the total is 12. With a sizes group, the base is 0
        // and only the section costs are summed.
        var sizeCost = OrderItem.OpenPrice ?? OrderItem.Product.Price;
        var cost = viewModel.SizesGroup == null
            ? sizeCost
            : decimal.Zero;
        foreach (var section in viewModel.ModifierGroups)
        {
            cost += section.Cost ?? decimal.Zero;
        }

        return cost;
    }
}
