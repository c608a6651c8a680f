/*
 * Each row toggles between 0 and 1 on a tap, while ChangeModifierAmount can set any amount. Every
 * change refreshes the header and notifies the page.
 */
using Waiter.Shared.Domain.MenuAggregate;
using Waiter.Shared.Domain.OrderAggregate;
using Waiter.Shared.Resources;

namespace Waiter.Mobile.Core.UI.Pages.ModifiersPage.ModifierTypes;

/// <summary>
/// The product's modifiers outside groups; each one with a minimum must reach it.
/// </summary>
public class SingleModifierGroupHeader : ModifierGroupHeaderBase
{
    public SingleModifierGroupHeader(List<OrderModifierExtended> modifiers, Action changed)
        : base(Translate.Modifiers, changed)
    {
        Modifiers = modifiers.Select(x => new ModifierRow(x, Click)).ToList();
    }

    public IReadOnlyList<ModifierRow> Modifiers { get; }

    public override decimal? Cost => Modifiers.Sum(x => x.Dto.Cost);

    /// <summary>
    /// Checked per modifier: a minimum of 2 with amount 1 fails, and a minimum of 0 always passes.
    /// With no modifiers, the group is satisfied.
    /// </summary>
    public override bool RequiredSatisfied => Modifiers.All(x => x.Amount >= x.Dto.ModifierChild.MinAmount);

    public void ChangeModifierAmount(Product product, int amount)
    {
        Modifiers.First(x => x.Dto.Product.Id == product.Id).Amount = amount;
        Changed();
    }

    private void Click(ModifierRow modifier)
    {
        modifier.Amount = modifier.Selected ? 0 : 1;
        Changed();
    }
}
