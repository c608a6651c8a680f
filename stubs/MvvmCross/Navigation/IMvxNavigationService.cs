// Stand-in for MvvmCross (not served here): navigation between view models.
using MvvmCross.ViewModels;

namespace MvvmCross.Navigation;

public interface IMvxNavigationService
{
    Task<bool> Navigate<TViewModel>()
        where TViewModel : IMvxViewModel;

    Task<bool> Navigate<TViewModel, TParameter>(TParameter param)
        where TViewModel : IMvxViewModel<TParameter>;

    Task<bool> Close(IMvxViewModel viewModel);

    Task<bool> ChangePresentation(MvxPresentationHint hint);
}
