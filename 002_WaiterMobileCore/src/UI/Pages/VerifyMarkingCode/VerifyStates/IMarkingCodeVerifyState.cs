/*
 * One step in a chain of states: each state takes a marking code and a cancellation token and
 * returns the next state.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Waiter.Mobile.Core.UI.Pages.VerifyMarkingCode.VerifyStates;

public interface IMarkingCodeVerifyState
{
    Task<IMarkingCodeVerifyState> MoveNext(string markingCode, CancellationToken cancellationToken);
}
