// Stand-in for MvvmCross (not served here): shows and closes the views of view models; the platform implements it.
using MvvmCross.ViewModels;

namespace MvvmCross.Presenters;

public interface IMvxViewPresenter
{
    /// <summary>Shows the view for a view model that navigation has created and prepared.</summary>
    Task<bool> Show(IMvxViewModel viewModel);

    Task<bool> Close(IMvxViewModel viewModel);

    Task<bool> ChangePresentation(MvxPresentationHint hint);
}
