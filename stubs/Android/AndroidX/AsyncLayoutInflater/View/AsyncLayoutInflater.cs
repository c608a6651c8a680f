// Stand-in for AndroidX (no Android here): androidx.asynclayoutinflater.view.AsyncLayoutInflater; the layout is inflated
// after the UI work in progress, and the callback gets it as on Android.
using Android.Content;
using Android.StandIn;
using Android.Views;

namespace AndroidX.AsyncLayoutInflater.View;

public sealed class AsyncLayoutInflater : Java.Lang.Object
{
    private readonly Context _context;

    public AsyncLayoutInflater(Context context) => _context = context;

    public void Inflate(int resid, ViewGroup? parent, IOnInflateFinishedListener callback)
        => MainThread.Post(() => callback.OnInflateFinished(LayoutInflater.From(_context).Inflate(resid, parent, false), resid, parent));

    public interface IOnInflateFinishedListener
    {
        void OnInflateFinished(Android.Views.View view, int resid, ViewGroup? parent);
    }
}
