using System.Threading;
using System.Threading.Tasks;
using Waiter.Shared.Domain.OrderAggregate;

namespace Waiter.Mobile.Core.UI.Pages.VerifyMarkingCode.VerifyStates;

/// <summary>
/// The item may be sold: the code with the plugin's answer goes on the item. Nothing follows.
/// </summary>
public class SaleAllowedMarkingCodeState(MarkingCodeInfo markingCodeInfo) : IMarkingCodeVerifyState
{
    public MarkingCodeInfo MarkingCodeInfo { get; } = markingCodeInfo;

    public Task<IMarkingCodeVerifyState> MoveNext(string markingCode, CancellationToken cancellationToken) =>
        Task.FromResult<IMarkingCodeVerifyState>(this);
}
