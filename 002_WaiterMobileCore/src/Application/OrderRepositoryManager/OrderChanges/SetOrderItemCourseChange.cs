/*
 * Records the course assigned to one order item. Save forwards the order id, item id and
 * CourseNumber value to SetOrderItemCourse, and ObjectId is the item id.
 */
using System;
using System.Threading.Tasks;
using Waiter.Mobile.Core.Infrastructure.Repositories;
using Waiter.Shared.Domain.OrderAggregate;
using Waiter.Shared.Enums;

namespace Waiter.Mobile.Core.Application.OrderRepositoryManager.OrderChanges
{
    public class SetOrderItemCourseChange : OrderChange
    {
        private readonly Order _order;
        private readonly Guid _itemId;
        /// <summary>
        /// CourseNumber comes from Waiter.Shared.Enums and reaches the repository without
        /// validation here.
        /// </summary>
        private readonly CourseNumber _course;
        
        public SetOrderItemCourseChange(Order order, Guid itemId, CourseNumber course)
        {
            _order = order;
            _itemId = itemId;
            _course = course;
        }

        public override Guid ObjectId => _itemId;

        public override Task Save(IOrderRepository orderRepository)
        {
            return orderRepository.SetOrderItemCourse(_order.Id, _itemId, _course);
        }
    }
}
