using Waiter.Shared.Domain.MenuAggregate;
using Waiter.Shared.Domain.OrderAggregate;

namespace Waiter.Mobile.Core.UI.Pages.ModifiersPage.ModifierTypes;

/// <summary>
/// A modifier group of the menu: its modifiers start at zero with the ids the line already has,
/// and the group is satisfied once the units chosen reach its minimum.
/// </summary>
public abstract class ModifierGroupHeader : ModifierGroupHeaderBase
{
    private readonly ModifierGroupChild _group;

    protected ModifierGroupHeader(ModifierGroupChild group, List<OrderModifierExtended> existing, Action changed)
        : base(group.Name, changed)
    {
        _group = group;
        Modifiers = group.Items
            .Select(x => new ModifierRow(
                new OrderModifierExtended(existing.FirstOrDefault(e => e.Product.Id == x.Product.Id)?.Id ?? Guid.NewGuid(), x, 0, group.Id),
                Click))
            .ToList();
    }

    public IReadOnlyList<ModifierRow> Modifiers { get; }

    public override int MinAmount => _group.MinAmount;

    public override int MaxAmount => _group.MaxAmount;

    public override decimal? Cost => Modifiers.Sum(x => x.Dto.Cost);

    public override bool RequiredSatisfied => Modifiers.Sum(x => x.Amount) >= MinAmount;

    protected abstract void Click(ModifierRow modifier);

    protected ModifierRow Find(Product product) => Modifiers.First(x => x.Dto.Product.Id == product.Id);
}
