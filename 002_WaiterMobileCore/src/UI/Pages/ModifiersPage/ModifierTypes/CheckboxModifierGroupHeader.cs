using Waiter.Shared.Domain.MenuAggregate;
using Waiter.Shared.Domain.OrderAggregate;

namespace Waiter.Mobile.Core.UI.Pages.ModifiersPage.ModifierTypes;

/// <summary>
/// A group of which several modifiers are chosen, up to its maximum (none when it is 0).
/// </summary>
public class CheckboxModifierGroupHeader(ModifierGroupChild group, List<OrderModifierExtended> existing, Action changed)
    : ModifierGroupHeader(group, existing, changed)
{
    public void ChangeModifierAmount(Product product, int amount)
    {
        Find(product).Amount = amount;
        Changed();
    }

    protected override void Click(ModifierRow modifier)
    {
        if (!modifier.Selected && MaxAmount > 0 && Modifiers.Sum(x => x.Amount) >= MaxAmount)
            return;
        modifier.Amount = modifier.Selected ? 0 : 1;
        Changed();
    }
}
