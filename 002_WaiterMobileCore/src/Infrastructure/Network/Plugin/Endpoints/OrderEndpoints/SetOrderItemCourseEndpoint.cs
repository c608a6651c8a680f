/*
 * PUT request setting an item's course, sent in the query as the enum's numeric value rather than
 * its name.
 */
using System;
using System.Net.Http;
using Waiter.Shared.Enums;

namespace Waiter.Mobile.Core.Infrastructure.Network.Plugin.Endpoints.OrderEndpoints
{
	public class SetOrderItemCourseEndpoint : OrderEndpoint
	{
		public SetOrderItemCourseEndpoint(Guid orderId, Guid itemId, CourseNumber course)
			: base(orderId, HttpMethod.Put, $"/items/{itemId}/course?value={(int)course}")
		{
		}
	}
}
