/*
 * Bindable group of order lines with an id, a name, a selection flag and an action-mode flag. It
 * takes combo, coperto and product lines through separate AddItem overloads, can raise all its
 * property changes at once, and redeclares Equals and GetHashCode.
 */
using System;
using System.Threading.Tasks;
using Waiter.Mobile.Core.UI.Pages.OrderPage.OrderItems;

namespace Waiter.Mobile.Core.UI.Pages.OrderPage.OrderSections
{
    public interface IObservableSection: ICollectionElement
    {
        Guid Id { get; }
        bool IsActionMode { get; }
        bool IsSelected { get; set; }
        string Name { get; }
        Task AddItem(ObservableOrderCombo item);
        Task AddItem(ObservableOrderCoperto item);
        Task AddItem(ObservableOrderProduct item);
        Task RaiseAllPropertiesChanged();
        bool Equals(object obj);
        int GetHashCode();
    }
}
