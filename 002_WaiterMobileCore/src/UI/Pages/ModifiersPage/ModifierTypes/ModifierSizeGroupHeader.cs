/*
 * After any tap exactly one size is chosen. The group is satisfied only while some size is chosen,
 * and its cost is that size's price.
 */
using Waiter.Shared.Domain.MenuAggregate;
using Waiter.Shared.Resources;

namespace Waiter.Mobile.Core.UI.Pages.ModifiersPage.ModifierTypes;

/// <summary>
/// The product's sizes; the chosen size's price is the product's price.
/// </summary>
public class ModifierSizeGroupHeader : ModifierGroupHeaderBase
{
    public ModifierSizeGroupHeader(List<ProductSize> sizes, ProductSize? selected, Action changed)
        : base(Translate.Size, changed)
    {
        // Matched by id; with no selected size, none starts chosen and the group stays unsatisfied
        // until a tap.
        Sizes = sizes.Select(x => new SizeRow(x, Select) { Selected = x.Id == selected?.Id }).ToList();
    }

    public IReadOnlyList<SizeRow> Sizes { get; }

    public SizeRow? SelectedSize => Sizes.FirstOrDefault(x => x.Selected);

    public override decimal? Cost => SelectedSize?.Price;

    public override bool RequiredSatisfied => SelectedSize != null;

    private void Select(SizeRow size)
    {
        foreach (var row in Sizes)
            row.Selected = row == size;
        Changed();
    }
}
