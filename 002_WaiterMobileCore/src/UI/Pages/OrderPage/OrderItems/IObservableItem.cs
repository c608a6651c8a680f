/*
 * One bindable order line. Most members are read-only display data: name, amount, price, course,
 * comment, print time and state, marking-code state, and flags that show or hide parts of the row.
 * Status and IsSelected are the only settable properties. SaveComment and SaveAmount write values
 * directly, while editing the comment, adjusting an open price, scanning a marking code, repeating
 * and removing run as tasks.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using MvvmCross.Commands;
using Waiter.Shared.Domain.Food.OutOfStock;
using Waiter.Shared.Enums;

namespace Waiter.Mobile.Core.UI.Pages.OrderPage.OrderItems
{
    public interface IObservableItem : ICollectionElement
    {
        bool Deleted { get; }
        string Name { get; }
        decimal Amount { get; }
        Guid Id { get; }
        Course Course { get; }
        OrderItemStatusInternal Status { get; set; }
        DateTime? PrintTime { get; }
        decimal Price { get; }
        bool IsSelected { get; set; }
        bool IsPrinted { get; }
        string Comment { get; }
        MvxAsyncCommand RightGroupClickCommand { get; }
        bool IsCourseMenuAvailable { get; }
        IReadOnlyList<Course> Courses { get; }
        bool CanBeDeleted { get; }
        MvxAsyncCommand AmountClickCommand { get; }
        MarkingCodeState MarkingCodeState { get; }
        MvxAsyncCommand MarkingSignClickCommand { get; }
        string Modifiers { get; }
        bool IsMix { get; }
        string TimeOrPrice { get; }
        bool IsUnderPriceViewVisible { get; }
        bool IsCourseVisible { get; }
        bool CanBeRepeated { get; }
        bool ScanMarkingCodeAvailable { get; }

        /// <summary>
        /// The out-of-stock list is supplied by the caller rather than held by the item.
        /// </summary>
        bool IsInOutOfStockList(OutOfStockList outOfStockList);
        void SetCourse(Course course);

        void SetCookingStarted();

        Task EditComment();

        Task AdjustOpenPrice();

        Task ScanMarkingCode();

        Task Repeat();

        Task Remove();

        void SaveComment(string comment);

        void SaveAmount(decimal amount);
    }
}
