/*
 * Records a request to cook one course of an order; Save sends the order id and course number to
 * the repository's CookCourse and returns its task.
 */
using Waiter.Mobile.Core.Infrastructure.Repositories;
using Waiter.Shared.Enums;
using Waiter.Shared.Domain.OrderAggregate;
using System;

namespace Waiter.Mobile.Core.Application.OrderRepositoryManager.OrderChanges
{
    public class CookCourseOrderChange : OrderChange
    {
        private Order _order;
        private CourseNumber _course;


        public CookCourseOrderChange(Order order, CourseNumber course)
        {
            _order = order;
            _course = course;
        }

        public override Guid ObjectId
        {
            // No single item is targeted, so the change is keyed by the order's own id.
            get { return _order.Id; }
        }

        public override System.Threading.Tasks.Task Save(IOrderRepository orderRepository)
        {
            // _order.Id is read when Save runs, not when the change was built.
            return orderRepository.CookCourse(_order.Id, _course);
        }
    }
}
