/*
 * PUT request setting an item's comment; the text is URL-escaped into the query, so "no onions" is
 * sent as no%20onions.
 */
using System;
using System.Net.Http;
using Waiter.Shared.Network.DTO;

namespace Waiter.Mobile.Core.Infrastructure.Network.Plugin.Endpoints.OrderEndpoints;

public class SetOrderItemCommentEndpoint : OrderEndpoint
{
	public SetOrderItemCommentEndpoint(Guid orderId, Guid itemId, string comment)
		: base(orderId, HttpMethod.Put, $"/items/{itemId}/comment?value={Uri.EscapeDataString(comment)}")
	{ }
}
