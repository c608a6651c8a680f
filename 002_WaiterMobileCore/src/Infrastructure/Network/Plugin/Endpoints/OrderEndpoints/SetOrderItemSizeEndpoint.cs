/*
 * PUT request choosing an item's size; the size Guid is written in its default hyphenated form in
 * the query.
 */
using System;
using System.Net.Http;
using Waiter.Shared.Network.DTO;

namespace Waiter.Mobile.Core.Infrastructure.Network.Plugin.Endpoints.OrderEndpoints
{
	public class SetOrderItemSizeEndpoint : OrderEndpoint
	{
		public SetOrderItemSizeEndpoint(Guid orderId, Guid itemId, Guid sizeId)
			: base(orderId, HttpMethod.Put, $"/items/{itemId}/size?value={sizeId}")
		{
		}
	}
}
