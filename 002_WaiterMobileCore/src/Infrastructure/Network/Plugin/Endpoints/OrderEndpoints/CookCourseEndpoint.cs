using System;
using System.Net.Http;
using Waiter.Shared.Enums;

namespace Waiter.Mobile.Core.Infrastructure.Network.Plugin.Endpoints.OrderEndpoints
{
    /// <summary>
    /// Tells the kitchen to start cooking one course of the order.
    /// </summary>
    public class CookCourseEndpoint : OrderEndpoint
    {
        public CookCourseEndpoint(Guid orderId, CourseNumber course)
            : base(orderId, HttpMethod.Put, $"/courses/{(int)course}/cook")
        {
        }
    }
}
