// Stand-in for MvvmCross' Android platform (not served here): a dialog fragment for a view model of type TViewModel.
using MvvmCross.ViewModels;

namespace MvvmCross.Platforms.Android.Views.Fragments;

public class MvxDialogFragment<TViewModel> : MvxDialogFragment
    where TViewModel : class, IMvxViewModel
{
    public new TViewModel ViewModel
    {
        get => (TViewModel)base.ViewModel!;
        set => base.ViewModel = value;
    }

    protected override Type ViewModelType => typeof(TViewModel);
}
