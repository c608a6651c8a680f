using System;
using System.Net.Http;
using Waiter.Shared.Network.DTO.MarkingVerification;

namespace Waiter.Mobile.Core.Infrastructure.Network.Plugin.Endpoints
{
    /// <summary>
    /// Asks the plugin whether the item of the product with this marking code may be sold.
    /// </summary>
    public class VerifyMarkingCodeEndpoint : PluginEndpoint<MarkingVerificationResponseDto>
    {
        public VerifyMarkingCodeEndpoint(Guid productId, string markingCode)
            : base(HttpMethod.Get, $"api/v1/products/{productId}/marking-codes/verification?code={Uri.EscapeDataString(markingCode)}")
        {
        }
    }
}
