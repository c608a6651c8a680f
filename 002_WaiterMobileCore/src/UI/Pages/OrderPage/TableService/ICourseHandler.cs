/*
 * Course logic for table orders: a kitchen-courses toggle, the available courses, course
 * assignment and a per-product check before the amount is increased.
 */
using System.Collections.Generic;
using Waiter.Shared.Domain.OrderAggregate;

namespace Waiter.Mobile.Core.UI.Pages.OrderPage.TableService
{
    public interface ICourseHandler
    {
        bool KitchenCoursesEnabled { get; set; }
        IReadOnlyList<Course> Courses { get; }
        void SetCourse(OrderProduct orderProduct);
        bool CanIncreaseAmount(OrderProduct orderProduct);
    }
}
