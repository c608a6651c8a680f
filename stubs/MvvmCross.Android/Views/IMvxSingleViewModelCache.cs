// Stand-in for MvvmCross' Android platform (not served here): keeps one view model across a view's saved state.
using Android.OS;
using MvvmCross.ViewModels;

namespace MvvmCross.Platforms.Android.Views;

public interface IMvxSingleViewModelCache
{
    void Cache(IMvxViewModel toCache, Bundle bundle);

    IMvxViewModel? GetAndClear(Bundle? bundle);
}
