/*
 * Lets a view model expose a cancellation token for its work.
 */
using System.Threading;

namespace Waiter.Mobile.Core.UI.SeedWork.ViewModels;

public interface ICancellationTokenViewModel
{
    CancellationToken CancellationToken { get; }
}
