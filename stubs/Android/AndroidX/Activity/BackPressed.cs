// Stand-in for AndroidX (no Android here): androidx.activity's back press handling. Its tiny types share this file.
using AndroidX.Lifecycle;

namespace AndroidX.Activity;

public interface IOnBackPressedDispatcherOwner
{
    OnBackPressedDispatcher OnBackPressedDispatcher { get; }
}

public abstract class OnBackPressedCallback : Java.Lang.Object
{
    protected OnBackPressedCallback(bool enabled) => Enabled = enabled;

    public bool Enabled { get; set; }

    public abstract void HandleOnBackPressed();
}

public sealed class OnBackPressedDispatcher : Java.Lang.Object
{
    private readonly Action _fallback;
    private readonly List<OnBackPressedCallback> _callbacks = new();

    internal OnBackPressedDispatcher(Action fallback) => _fallback = fallback;

    public void AddCallback(OnBackPressedCallback onBackPressedCallback) => _callbacks.Add(onBackPressedCallback);

    public void AddCallback(ILifecycleOwner owner, OnBackPressedCallback onBackPressedCallback) => _callbacks.Add(onBackPressedCallback);

    /// <summary>The most recently added enabled callback handles the press; with none, the fallback runs.</summary>
    public void OnBackPressed()
    {
        var callback = _callbacks.LastOrDefault(c => c.Enabled);
        if (callback != null)
        {
            callback.HandleOnBackPressed();
        }
        else
        {
            _fallback();
        }
    }
}
