/*
 * The row of a guest's cover charge in a table order: it reads name, amount, status, course and
 * comment straight from the OrderCoperto and can change only its course and status; repeating,
 * amount editing and amount saving are blocked.
 */
using Waiter.Mobile.Core.UI.Pages.OrderPage.TableService.ViewModels;
using Waiter.Shared.Domain.OrderAggregate;
using Waiter.Shared.Enums;

namespace Waiter.Mobile.Core.UI.Pages.OrderPage.OrderItems;

/// <summary>
/// A cover charge of a guest in a table order.
/// </summary>
public class ObservableOrderCoperto(ITableOrderViewModel viewModel, OrderCoperto orderCoperto)
    : ObservableOrderItem(viewModel)
{
    public OrderCoperto OrderCoperto { get; private set; } = orderCoperto;

    protected override OrderItem Item => OrderCoperto;

    protected override CourseNumber CourseNumber => OrderCoperto.Course;

    public override bool Deleted => OrderCoperto.Deleted;

    public override string Name => OrderCoperto.Coperto.Name;

    public override decimal Amount => OrderCoperto.Amount;

    public override OrderItemStatusInternal Status
    {
        get => OrderCoperto.Status;
        set => OrderCoperto.Status = value;
    }

    public override DateTime? PrintTime => OrderCoperto.PrintTime;

    public override string Comment => OrderCoperto.Comment ?? string.Empty;

    /// <summary>
    /// Hides the repeat action, whose Repeat throws.
    /// </summary>
    public override bool CanBeRepeated => false;

    /// <summary>
    /// Writes only the number; the displayed course is found again by number in the base class.
    /// </summary>
    public override void SetCourse(Course course) => OrderCoperto.Course = course.Number;

    public void Update(OrderCoperto orderCoperto)
    {
        OrderCoperto = orderCoperto;
        RaiseAllPropertiesChanged();
    }

    public override Task Repeat() => throw new NotSupportedException();

    /// <summary>
    /// A cover charge's amount is not typed in from its row.
    /// </summary>
    protected override Task EditAmount() => Task.CompletedTask;

    /// <summary>
    /// Throws, since EditAmount never opens the amount sheet that would call it.
    /// </summary>
    public override void SaveAmount(decimal amount) => throw new NotSupportedException();
}
