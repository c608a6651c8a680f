/*
 * PUT request marking one item of the given order as no longer served.
 */
using System;
using System.Net.Http;

namespace Waiter.Mobile.Core.Infrastructure.Network.Plugin.Endpoints.OrderEndpoints
{
	public class UnserveEndpoint : OrderEndpoint
	{
		public UnserveEndpoint(Guid orderId, Guid orderItemId) : base(orderId, HttpMethod.Put, $"/items/{orderItemId}/unserve")
		{ }
	}
}
