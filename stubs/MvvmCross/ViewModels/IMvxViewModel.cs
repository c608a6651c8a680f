// Stand-in for MvvmCross (not served here): the view-model contract used by navigation and the platform views.
namespace MvvmCross.ViewModels;

/// <summary>Extends IMvxNotifyPropertyChanged so views typed by a view-model interface can observe it.</summary>
public interface IMvxViewModel : IMvxNotifyPropertyChanged
{
    /// <summary>Called by navigation right after construction, before any parameter is given.</summary>
    void Prepare();

    /// <summary>Called by navigation after Prepare.</summary>
    Task Initialize();

    void ViewAppeared();

    void ViewDisappeared();

    /// <summary>Called by the platform when the view's state is saved.</summary>
    void SaveState(IMvxBundle state);

    /// <summary>Called by the platform when a view is recreated from saved state, before Initialize.</summary>
    void ReloadState(IMvxBundle state);
}
