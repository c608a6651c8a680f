/*
 * Prepare gives the handler the order product first, then lets it fill Items in this order: sizes,
 * group modifiers, single modifiers. Each header receives SelectionChanged. Each typed list below
 * filters Items afresh on every read. Any selection change raises TotalCost, which the handler
 * works out from this page. Save asks the handler whether the choice changed, has it write the
 * choice, closes the sheet and only then awaits the Confirmed callback.
 */
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Waiter.Mobile.Core.UI.Pages.ModifiersPage.ModifierTypes;
using Waiter.Mobile.Core.UI.SeedWork.ViewModels;
using Waiter.Shared.Domain.OrderAggregate;

namespace Waiter.Mobile.Core.UI.Pages.ModifiersPage;

/// <summary>
/// The size and modifiers of an order product: the sizes, then each modifier group, then the
/// product's other modifiers. Saving writes the choice into the product and, when it changed,
/// runs the callback.
/// </summary>
public class ModifiersViewModel(IModifiersHandler modifiersHandler) : ViewModel<ModifiersViewModel.Parameter>, IBottomSheetViewModel
{
    public record Parameter(OrderProduct OrderProduct, Func<Task> Confirmed);

    public string Title => NavigationParameter.OrderProduct.Product.Name;

    public IReadOnlyList<MvxNotifyPropertyChanged> Items { get; private set; } = [];

    public ModifierSizeGroupHeader? SizesGroup => Items.OfType<ModifierSizeGroupHeader>().FirstOrDefault();

    public IReadOnlyList<RadioModifierGroupHeader> RadioModifierGroups => Items.OfType<RadioModifierGroupHeader>().ToList();

    public IReadOnlyList<CheckboxModifierGroupHeader> CheckboxModifierGroups => Items.OfType<CheckboxModifierGroupHeader>().ToList();

    public SingleModifierGroupHeader? SingleModifiersGroup => Items.OfType<SingleModifierGroupHeader>().FirstOrDefault();

    public IReadOnlyList<ModifierGroupHeaderBase> ModifierGroups => Items.OfType<ModifierGroupHeaderBase>().ToList();

    public decimal TotalCost => modifiersHandler.GetTotalCost(this);

    public MvxAsyncCommand SaveCommand => new(Save);

    public MvxAsyncCommand CloseCommand => new(() => NavigationService.Close(this));

    public override void Prepare(Parameter parameter)
    {
        base.Prepare(parameter);
        modifiersHandler.OrderItem = parameter.OrderProduct;
        var items = new List<MvxNotifyPropertyChanged>();
        modifiersHandler.PopulateWithSizes(items, SelectionChanged);
        modifiersHandler.PopulateGroupModifiers(items, SelectionChanged);
        modifiersHandler.PopulateSingleModifiers(items, SelectionChanged);
        Items = items;
    }

    private void SelectionChanged() => RaisePropertyChanged(nameof(TotalCost));

    private async Task Save()
    {
        // PrimaryModifiersChanged is asked only when the size did not change. Both checks run
        // before SaveAddedModifiers writes the choice into the product.
        var changed = modifiersHandler.SizeChanged(this) || modifiersHandler.PrimaryModifiersChanged(this);
        // Runs even when nothing changed; only the callback depends on the check.
        modifiersHandler.SaveAddedModifiers(this);
        await NavigationService.Close(this).ConfigureAwait(false);
        if (changed)
            await NavigationParameter.Confirmed().ConfigureAwait(false);
    }
}
