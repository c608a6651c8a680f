using System.Threading;
using System.Threading.Tasks;

namespace Waiter.Mobile.Core.UI.Pages.VerifyMarkingCode.VerifyStates;

/// <summary>
/// The item may not be sold; the code of another copy is verified next.
/// </summary>
public class SaleForbiddenMarkingCodeState(IMarkingCodeVerifyState verifying) : IMarkingCodeVerifyState
{
    public Task<IMarkingCodeVerifyState> MoveNext(string markingCode, CancellationToken cancellationToken) =>
        verifying.MoveNext(markingCode, cancellationToken);
}
