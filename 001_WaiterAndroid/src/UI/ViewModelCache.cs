/*
 * Holds one view model in memory across a bundle round trip. Cache stores it and writes a fresh
 * GUID key into the bundle. GetAndClear returns it only when the bundle carries that same key.
 * GetAndClear always drops the held view model, so a cached instance can be returned at most once.
 */
using Android.OS;
using Android.Runtime;
using MvvmCross;
using MvvmCross.Platforms.Android.Views;
using MvvmCross.ViewModels;

namespace WaiterAndroid.UI;

[Preserve(AllMembers = true)]
public class ViewModelCache : IMvxSingleViewModelCache
{
    private const string BundleCacheKey = "__mvxVMCacheKey";

    private string? _currentCacheKey;
    private IMvxViewModel? _viewModel;

    public void Cache(IMvxViewModel toCache, Bundle bundle)
    {
        if (toCache == null)
        {
            return;
        }

        _currentCacheKey = Guid.NewGuid().ToString();
        _viewModel = toCache;
        bundle.PutString(BundleCacheKey, _currentCacheKey);
    }

    public IMvxViewModel? GetAndClear(Bundle? bundle)
    {
        var cachedViewModel = _viewModel;
        _viewModel = null;

        // A bundle written by an earlier Cache call carries an older key and gets null, even when
        // a view model is held.
        var presentedCacheKey = bundle?.GetString(BundleCacheKey, null);
        if (presentedCacheKey is null
            || presentedCacheKey != _currentCacheKey
            || cachedViewModel is null)
        {
            return null;
        }

        return cachedViewModel;
    }
}
