using System.Globalization;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Waiter.Mobile.Core.UI.Pages.OrderPage.ViewModels;
using Waiter.Shared.Domain.Food.OutOfStock;
using Waiter.Shared.Domain.OrderAggregate;
using Waiter.Shared.Enums;

namespace Waiter.Mobile.Core.UI.Pages.OrderPage.OrderItems;

/// <summary>
/// What every order line of the list shares: selection, course, price text and the commands of
/// its row. The kinds (product, combo, coperto) say how their domain item reads and changes.
/// </summary>
public abstract class ObservableOrderItem : MvxNotifyPropertyChanged, IObservableItem
{
    private bool _isSelected;
    private MvxAsyncCommand? _rightGroupClickCommand;
    private MvxAsyncCommand? _amountClickCommand;
    private MvxAsyncCommand? _markingSignClickCommand;

    protected ObservableOrderItem(IOrderViewModel viewModel)
    {
        ViewModel = viewModel;
    }

    public IOrderViewModel ViewModel { get; }

    protected abstract OrderItem Item { get; }

    protected abstract CourseNumber CourseNumber { get; }

    public Guid Id => Item.Id;

    public abstract bool Deleted { get; }

    public abstract string Name { get; }

    public abstract decimal Amount { get; }

    public abstract OrderItemStatusInternal Status { get; set; }

    public abstract DateTime? PrintTime { get; }

    public abstract string Comment { get; }

    public virtual string Modifiers => string.Empty;

    public virtual bool IsMix => false;

    public virtual MarkingCodeState MarkingCodeState => MarkingCodeState.NotMarked;

    /// <summary>
    /// A course the restaurant does not list (the plugin's own) still gets its default name.
    /// </summary>
    public Course Course => Courses.FirstOrDefault(x => x.Number == CourseNumber) ?? new Course(CourseNumber, string.Empty);

    public IReadOnlyList<Course> Courses => ViewModel.Courses;

    public decimal Price => Item.GetSubtotal(ViewModel.MenuService.Menu);

    public bool IsSelected
    {
        get => _isSelected;
        set => SetProperty(ref _isSelected, value);
    }

    public bool IsPrinted => PrintTime != null;

    public string TimeOrPrice => PrintTime?.ToString("t", CultureInfo.CurrentCulture) ?? Price.ToString("0.##", CultureInfo.CurrentCulture);

    public bool IsUnderPriceViewVisible => !string.IsNullOrEmpty(Modifiers) || !string.IsNullOrEmpty(Comment);

    public virtual bool IsCourseVisible => false;

    public bool IsCourseMenuAvailable => IsCourseVisible && Courses.Count > 1;

    public bool CanBeDeleted => !Deleted && !ViewModel.GuestBillPrinted;

    public virtual bool CanBeRepeated => !Deleted && !ViewModel.GuestBillPrinted;

    public bool ScanMarkingCodeAvailable => MarkingCodeState == MarkingCodeState.ScanRequired;

    public MvxAsyncCommand RightGroupClickCommand => _rightGroupClickCommand ??= new MvxAsyncCommand(OnClick);

    public MvxAsyncCommand AmountClickCommand => _amountClickCommand ??= new MvxAsyncCommand(EditAmount);

    public MvxAsyncCommand MarkingSignClickCommand => _markingSignClickCommand ??= new MvxAsyncCommand(ScanMarkingCode);

    public virtual bool IsInOutOfStockList(OutOfStockList outOfStockList) => false;

    public virtual void SetCourse(Course course)
    {
    }

    public virtual void SetCookingStarted()
    {
        Status = OrderItemStatusInternal.Cooking;
        RaisePropertyChanged(nameof(Status));
    }

    public virtual Task EditComment() => Task.CompletedTask;

    public virtual Task AdjustOpenPrice() => Task.CompletedTask;

    public virtual Task ScanMarkingCode() => Task.CompletedTask;

    protected virtual Task EditAmount() => ViewModel.NavigationService.Navigate<OrderItemAmountViewModel, IObservableItem>(this);

    /// <summary>
    /// A tap outside the action mode.
    /// </summary>
    protected virtual Task OnTap() => Task.CompletedTask;

    public abstract Task Repeat();

    public Task Remove() => ViewModel.RemoveItems([this]);

    public virtual void SaveComment(string comment)
    {
    }

    public abstract void SaveAmount(decimal amount);

    /// <summary>
    /// In action mode a tap adds the item to the selection or takes it out; leaving the selection
    /// empty ends the mode.
    /// </summary>
    public Task OnClick()
    {
        if (!ViewModel.ActionMode.IsOn)
            return OnTap();

        IsSelected = !IsSelected;
        if (ViewModel.ActionMode.SelectedDishes.Count == 0)
            ViewModel.ActionMode.TurnOff();
        else
            ViewModel.ActionMode.NotifySelectedItemsChanged();
        return Task.CompletedTask;
    }

    /// <summary>
    /// A long tap starts the action mode with this item selected.
    /// </summary>
    public Task OnLongClick()
    {
        if (!ViewModel.ActionMode.IsOn)
            ViewModel.ActionMode.TurnOn();
        IsSelected = true;
        ViewModel.ActionMode.NotifySelectedItemsChanged();
        return Task.CompletedTask;
    }

    /// <summary>
    /// The row and its section (the guest's subtotal) show the changed amount.
    /// </summary>
    protected void RaiseItemAndSectionChanged()
    {
        RaiseAllPropertiesChanged();
        ViewModel.SectionWithDish(this)?.RaiseAllPropertiesChanged();
    }
}
