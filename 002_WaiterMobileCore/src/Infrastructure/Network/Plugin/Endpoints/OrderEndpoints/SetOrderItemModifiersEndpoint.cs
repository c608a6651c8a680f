using System.Collections.Generic;
using System.Net.Http;
using Waiter.Shared.Domain.OrderAggregate;
using Waiter.Shared.Network.DTO;

namespace Waiter.Mobile.Core.Infrastructure.Network.Plugin.Endpoints.OrderEndpoints;

public class SetOrderItemModifiersEndpoint : OrderEndpoint
{
	private IReadOnlyList<OrderModifier> _modifiers;

	/// <summary>
	/// The body is the modifier list serialized as JSON, so the server receives the whole set for
	/// the item.
	/// </summary>
	public override HttpContent CreateContent() => ToJson(_modifiers);
}
