/*
 * Amount reads and writes the shared OrderModifierExtended, so the group's sums for cost and
 * minimum see each change. The group decides what a tap does through the click callback.
 */
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Waiter.Shared.Domain.OrderAggregate;

namespace Waiter.Mobile.Core.UI.Pages.ModifiersPage.ModifierTypes;

/// <summary>
/// One modifier of a group; a tap is handled by its group.
/// </summary>
public class ModifierRow(OrderModifierExtended dto, Action<ModifierRow> click) : MvxNotifyPropertyChanged, IRadioModifier
{
    public OrderModifierExtended Dto { get; } = dto;

    public int Amount
    {
        get => Dto.Amount;
        set
        {
            Dto.Amount = value;
            // Selected follows Amount, so every property is refreshed.
            RaiseAllPropertiesChanged();
        }
    }

    public bool Selected => Amount > 0;

    public string Name => Dto.Product.Name;

    public decimal Price => Dto.Price;

    public IMvxCommand ClickCommand => new MvxCommand(() => click(this));
}
