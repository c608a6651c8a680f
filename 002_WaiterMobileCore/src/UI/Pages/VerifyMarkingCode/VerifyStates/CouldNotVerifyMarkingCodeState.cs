using System.Threading;
using System.Threading.Tasks;

namespace Waiter.Mobile.Core.UI.Pages.VerifyMarkingCode.VerifyStates;

/// <summary>
/// The plugin gave no answer (no connection, or its check is unavailable); the code is verified again next.
/// </summary>
public class CouldNotVerifyMarkingCodeState(IMarkingCodeVerifyState verifying) : IMarkingCodeVerifyState
{
    public Task<IMarkingCodeVerifyState> MoveNext(string markingCode, CancellationToken cancellationToken) =>
        verifying.MoveNext(markingCode, cancellationToken);
}
