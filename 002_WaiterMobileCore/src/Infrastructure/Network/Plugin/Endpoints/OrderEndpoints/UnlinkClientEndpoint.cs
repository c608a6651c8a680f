/*
 * DELETE request removing the loyalty client linked to the given order.
 */
using System;
using System.Net.Http;

namespace Waiter.Mobile.Core.Infrastructure.Network.Plugin.Endpoints.OrderEndpoints
{
	public class UnlinkClientEndpoint : OrderEndpoint
	{
		public UnlinkClientEndpoint(Guid orderId) : base(orderId, HttpMethod.Delete, $"/loyalty/client") { }
	}
}
