using MvvmCross.DroidX.RecyclerView.ItemTemplates;
using Waiter.Mobile.Core.UI.Pages.OrderPage.OrderItems;
using Waiter.Mobile.Core.UI.Pages.OrderPage.TableService.TableServiceOrderSections;

namespace WaiterAndroid.UI.TemplateSelector;

/// <summary>
/// The rows of a table order: a header per guest, course or the coperto block, a row per product, coperto line
/// and combo. The view type is the row's layout id.
/// </summary>
public class OrderTemplateSelector : IMvxTemplateSelector
{
    public int ItemTemplateId { get; set; }

    public int GetItemViewType(object forItemObject) => forItemObject switch
    {
        ObservableGuestSection => Resource.Layout.cell_guest_section,
        ObservableCourseSection => Resource.Layout.CourseSectionLayout,
        ObservableCopertoSection => Resource.Layout.CopertoSectionLayout,
        ObservableOrderCombo => Resource.Layout.TableServiceTrackedComboView,
        IObservableItem => Resource.Layout.TableServiceTrackedOrderView,
        _ => throw new ArgumentOutOfRangeException(nameof(forItemObject), forItemObject?.GetType().Name, null),
    };

    public int GetItemLayoutId(int fromViewType) => fromViewType;
}
