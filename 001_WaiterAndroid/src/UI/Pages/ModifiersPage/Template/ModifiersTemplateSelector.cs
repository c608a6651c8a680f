using MvvmCross.DroidX.RecyclerView.ItemTemplates;
using Waiter.Mobile.Core.UI.Pages.ModifiersPage.ModifierTypes;

namespace WaiterAndroid.UI.Pages.ModifiersPage.Template;

/// <summary>
/// The modifiers page's rows: a group's header with its minimum and maximum, the sizes' and the single modifiers'
/// header, and a size or modifier to tick. The view type is the row's layout id.
/// </summary>
public class ModifiersTemplateSelector : IMvxTemplateSelector
{
    public int ItemTemplateId { get; set; }

    public int GetItemViewType(object forItemObject) => forItemObject switch
    {
        ModifierGroupHeader => Resource.Layout.cell_modifier_group,
        ModifierGroupHeaderBase => Resource.Layout.cell_modifier_title,
        ModifierRow or SizeRow => Resource.Layout.cell_modifier,
        _ => throw new ArgumentOutOfRangeException(nameof(forItemObject), forItemObject?.GetType().Name, null),
    };

    public int GetItemLayoutId(int fromViewType) => fromViewType;
}
