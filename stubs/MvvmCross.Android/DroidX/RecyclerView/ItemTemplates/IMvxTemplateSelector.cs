// Stand-in for MvvmCross' AndroidX RecyclerView support (not served here): picks an item's view type and its layout.
namespace MvvmCross.DroidX.RecyclerView.ItemTemplates;

public interface IMvxTemplateSelector
{
    int ItemTemplateId { get; set; }

    int GetItemViewType(object forItemObject);

    int GetItemLayoutId(int fromViewType);
}
