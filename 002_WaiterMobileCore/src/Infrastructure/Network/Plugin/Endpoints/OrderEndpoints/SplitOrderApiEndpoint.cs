/*
 * POST request splitting a whole order, whose response is typed as OrderSplitResponseDto through
 * the generic OrderEndpoint base.
 */
using System;
using System.Net.Http;
using Waiter.Shared.Domain.OrderAggregate;
using Waiter.Shared.Network.DTO;

namespace Waiter.Mobile.Core.Infrastructure.Network.Plugin.Endpoints.OrderEndpoints
{
	public class SplitOrderApiEndpoint : OrderEndpoint<OrderSplitResponseDto>
	{
		public SplitOrderApiEndpoint(Guid orderId)
			: base(orderId, HttpMethod.Post, $"/split")
		{
		}
	}
}
