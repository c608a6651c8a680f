/*
 * Verifies a product's marking code by wrapping the product id and code in a
 * VerifyMarkingCodeEndpoint and running it through the injected plugin HTTP context.
 */
using System;
using System.Threading.Tasks;
using Waiter.Mobile.Core.Infrastructure.Network;
using Waiter.Mobile.Core.Infrastructure.Network.Plugin;
using Waiter.Mobile.Core.Infrastructure.Network.Plugin.Endpoints;
using Waiter.Shared.Network.DTO.MarkingVerification;

namespace Waiter.Mobile.Core.UI.Pages.VerifyMarkingCode
{
    public class MarkingCodeService : IMarkingCodeService
    {
        IPluginHttpContext httpContext;
        public MarkingCodeService(IPluginHttpContext httpContext)
        {
            this.httpContext = httpContext;
        }
        public Task<MarkingVerificationResponseDto> VerifyMark(Guid productId, string markingCode)
        {
            var endpoint = new VerifyMarkingCodeEndpoint(productId, markingCode);
            // The task is returned without awaiting, so the caller's await receives the response
            // or any failure directly.
            return httpContext.RunEndpoint(endpoint);
        }

    }
}
