// Stand-in for MvvmCross' Android platform (not served here): hands the view model navigation prepared to the view
// the presenter started for it, or makes one for a view the phone started by itself.
using System.Runtime.CompilerServices;
using Android.Content;
using MvvmCross.ViewModels;

namespace MvvmCross.Platforms.Android.Views;

internal static class MvxViewModelRequests
{
    private static readonly ConditionalWeakTable<Intent, IMvxViewModel> Requests = new();

    public static void Put(Intent intent, IMvxViewModel viewModel) => Requests.AddOrUpdate(intent, viewModel);

    /// <summary>The view model put for the intent, once; else a new one of the type, prepared and initializing.</summary>
    public static IMvxViewModel? TakeOrLoad(Intent? intent, Type? viewModelType)
    {
        if (intent != null && Requests.TryGetValue(intent, out var viewModel))
        {
            Requests.Remove(intent);
            return viewModel;
        }

        return Load(viewModelType);
    }

    public static IMvxViewModel? Load(Type? viewModelType)
    {
        if (viewModelType == null)
        {
            return null;
        }

        var viewModel = (IMvxViewModel)Mvx.IoCProvider!.IoCConstruct(viewModelType);
        viewModel.Prepare();
        _ = viewModel.Initialize();
        return viewModel;
    }
}
