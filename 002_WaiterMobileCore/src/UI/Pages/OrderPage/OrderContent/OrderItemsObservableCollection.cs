using MvvmCross.ViewModels;

namespace Waiter.Mobile.Core.UI.Pages.OrderPage.OrderContent;

/// <summary>
/// The flat list of the order page: section headers, each followed by its items.
/// </summary>
public class OrderItemsObservableCollection : MvxObservableCollection<ICollectionElement>
{
    public OrderItemsObservableCollection()
    {
    }

    public OrderItemsObservableCollection(IReadOnlyCollection<ICollectionElement> elements)
        : base(elements)
    {
    }
}
