/*
 * PATCH request splitting an item by amount; invariant formatting keeps 1.5 as "1.5" even where
 * the device culture writes "1,5".
 */
using System;
using System.Globalization;
using System.Net.Http;

namespace Waiter.Mobile.Core.Infrastructure.Network.Plugin.Endpoints.OrderEndpoints
{
	public class SplitOrderItemEndpoint : OrderEndpoint
	{
		public SplitOrderItemEndpoint(Guid orderId, Guid orderItemId, decimal amount)
			: base(orderId, HttpMethod.Patch, $"/items/{orderItemId}/split?amount={amount.ToString(CultureInfo.InvariantCulture)}")
		{
		}
	}
}
