// Stand-in for MvvmCross' AndroidX RecyclerView support (not served here): one layout for every item; the view type is the layout id.
namespace MvvmCross.DroidX.RecyclerView.ItemTemplates;

public class MvxDefaultTemplateSelector : IMvxTemplateSelector
{
    public MvxDefaultTemplateSelector()
    {
    }

    public MvxDefaultTemplateSelector(int itemTemplateId) => ItemTemplateId = itemTemplateId;

    public int ItemTemplateId { get; set; }

    public int GetItemViewType(object forItemObject) => ItemTemplateId;

    public int GetItemLayoutId(int fromViewType) => fromViewType;
}
