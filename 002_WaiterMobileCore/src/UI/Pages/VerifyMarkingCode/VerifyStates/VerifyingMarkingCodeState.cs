using System;
using System.Threading;
using System.Threading.Tasks;
using Waiter.Shared.Domain.OrderAggregate;

namespace Waiter.Mobile.Core.UI.Pages.VerifyMarkingCode.VerifyStates;

/// <summary>
/// The plugin is asked about the code; its answer, or a failure to get one, is the next state.
/// </summary>
public class VerifyingMarkingCodeState(IMarkingCodeService markingCodeService, Guid productId) : IMarkingCodeVerifyState
{
    public async Task<IMarkingCodeVerifyState> MoveNext(string markingCode, CancellationToken cancellationToken)
    {
        try
        {
            var response = await markingCodeService.VerifyMark(productId, markingCode).WaitAsync(cancellationToken).ConfigureAwait(false);
            return response.SaleAllowed
                ? new SaleAllowedMarkingCodeState(new MarkingCodeInfo(markingCode, response))
                : new SaleForbiddenMarkingCodeState(this);
        }
        catch (Exception) when (!cancellationToken.IsCancellationRequested)
        {
            return new CouldNotVerifyMarkingCodeState(this);
        }
    }
}
