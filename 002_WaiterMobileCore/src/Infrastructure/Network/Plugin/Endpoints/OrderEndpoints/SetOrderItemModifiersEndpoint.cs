/*
 * PUT request replacing an order item's modifiers, which travel in the request body instead of the
 * path.
 */
using System.Collections.Generic;
using System.Net.Http;
using Waiter.Shared.Domain.OrderAggregate;
using Waiter.Shared.Network.DTO;

namespace Waiter.Mobile.Core.Infrastructure.Network.Plugin.Endpoints.OrderEndpoints;

public class SetOrderItemModifiersEndpoint : OrderEndpoint
{
	private IReadOnlyList<OrderModifier> _modifiers;

	public SetOrderItemModifiersEndpoint(Guid orderId, Guid itemId, IReadOnlyList<OrderModifier> modifiers)
		: base(orderId, HttpMethod.Put, $"/items/{itemId}/modifiers")
	{
		// The list is kept by reference and only turned into JSON content when CreateContent
		// builds the body.
		_modifiers = modifiers;
	}

	public override HttpContent CreateContent() => ToJson(_modifiers);
}
