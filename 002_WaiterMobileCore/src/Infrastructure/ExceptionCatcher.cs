using Microsoft.Extensions.Logging;
using Waiter.Mobile.Core.Infrastructure.Logging;
using Waiter.Mobile.Core.UI.AlertDialog;

namespace Waiter.Mobile.Core.Infrastructure;

/// <summary>
/// Runs a command's work; an exception is logged and shown to the user instead of crashing the app.
/// </summary>
public static class ExceptionCatcher
{
    public static async Task CatchException(Func<Task> execute)
    {
        try
        {
            await execute().ConfigureAwait(false);
        }
        catch (Exception e)
        {
            LogHost.GetLogger<Alert>().LogError(e, "Command failed");
            await Alert.Builder.FromException(e).Show().ConfigureAwait(false);
        }
    }

    public static Task CatchException<T>(Func<T, Task> execute, T? parameter) => CatchException(() => execute(parameter!));
}
