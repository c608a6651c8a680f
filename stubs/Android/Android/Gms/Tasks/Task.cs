// Stand-in for Google Play services (no Android here): com.google.android.gms.tasks.Task, the result of an asynchronous Play services call.
namespace Android.Gms.Tasks;

public class Task : Java.Lang.Object
{
    internal Task(Java.Lang.Object? result) => Completion = System.Threading.Tasks.Task.FromResult(result);

    internal System.Threading.Tasks.Task<Java.Lang.Object?> Completion { get; }

    /// <summary>The listener hears of the result at once: the stand-in's tasks have succeeded.</summary>
    public Task AddOnSuccessListener(IOnSuccessListener listener)
    {
        listener.OnSuccess(Completion.Result!);
        return this;
    }
}
