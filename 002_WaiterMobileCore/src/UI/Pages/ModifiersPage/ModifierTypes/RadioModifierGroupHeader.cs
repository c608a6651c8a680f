/*
 * Tapping a row makes it the only one with amount 1, and tapping the chosen row again keeps it
 * chosen.
 */
using Waiter.Shared.Domain.MenuAggregate;
using Waiter.Shared.Domain.OrderAggregate;

namespace Waiter.Mobile.Core.UI.Pages.ModifiersPage.ModifierTypes;

/// <summary>
/// A group of which one modifier is chosen.
/// </summary>
public class RadioModifierGroupHeader(ModifierGroupChild group, List<OrderModifierExtended> existing, Action changed)
    : ModifierGroupHeader(group, existing, changed), IRadioModifierGroup<ModifierRow>
{
    public void ChangeSelectedModifier(ModifierRow modifier)
    {
        foreach (var row in Modifiers)
            row.Amount = row == modifier ? 1 : 0;
        Changed();
    }

    /// <summary>
    /// Find throws when the product is not one of this group's modifiers.
    /// </summary>
    public void ChangeSelectedModifier(Product product) => ChangeSelectedModifier(Find(product));

    protected override void Click(ModifierRow modifier) => ChangeSelectedModifier(modifier);
}
