// Stand-in for Google Play services (no Android here): the Xamarin extension that awaits a Play services task.
namespace Android.Gms.Extensions;

public static class TasksExtensions
{
    public static async Task<TResult> AsAsync<TResult>(this Android.Gms.Tasks.Task task)
        where TResult : Java.Lang.Object
        => (TResult)(await task.Completion.ConfigureAwait(false))!;
}
