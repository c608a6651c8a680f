/*
 * PATCH request splitting one order item across guests, with the guest splits sent as the JSON
 * body built by CreateContent from the Splits property.
 */
using System.Collections.Generic;
using System.Net.Http;
using Waiter.Shared.Network.DTO;

namespace Waiter.Mobile.Core.Infrastructure.Network.Plugin.Endpoints.OrderEndpoints
{
	public class SplitOrderItemByGuestsEndpoint : OrderEndpoint
	{
		public IReadOnlyList<GuestSplit> Splits { get; }

		public SplitOrderItemByGuestsEndpoint(Guid orderId, Guid orderItemId, IReadOnlyList<GuestSplit> splits)
			: base(orderId, HttpMethod.Patch, $"/items/{orderItemId}/split/guests")
		{
			Splits = splits;
		}

		public override HttpContent CreateContent() => ToJson(Splits);
	}
}
