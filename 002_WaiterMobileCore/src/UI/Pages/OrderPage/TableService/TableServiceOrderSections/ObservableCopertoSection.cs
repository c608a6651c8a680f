/*
 * Represents a table-service order's coperto section as a fixed marker. Every instance shares one
 * identity and an empty name, while selection, adding items and click handling all throw
 * NotSupportedException.
 */
using System;
using System.Threading.Tasks;
using MvvmCross.ViewModels;
using Waiter.Mobile.Core.UI.Pages.OrderPage.OrderItems;
using Waiter.Mobile.Core.UI.Pages.OrderPage.OrderSections;

namespace Waiter.Mobile.Core.UI.Pages.OrderPage.TableService.TableServiceOrderSections;

public class ObservableCopertoSection : MvxNotifyPropertyChanged, IObservableSection
{
    /// <summary>
    /// Static, so one Guid per process is shared by every instance; this keeps GetHashCode
    /// consistent with Equals.
    /// </summary>
    private static readonly Guid _id = Guid.NewGuid();
    public Guid Id => _id;
    public string Name => string.Empty;
    public bool IsActionMode => throw new NotSupportedException();
    public bool IsSelected { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
    public Task AddItem(ObservableOrderProduct item) => throw new NotSupportedException();
    public Task AddItem(ObservableOrderCoperto item) => throw new NotSupportedException();
    public Task AddItem(ObservableOrderCombo item) => throw new NotSupportedException();
    /// <summary>
    /// Any two instances compare equal, matching their shared Id.
    /// </summary>
    public override bool Equals(object obj) => obj is ObservableCopertoSection;
    public override int GetHashCode() => Id.GetHashCode();
    public Task OnClick() => throw new NotSupportedException();
    public Task OnLongClick() => throw new NotSupportedException();
}
