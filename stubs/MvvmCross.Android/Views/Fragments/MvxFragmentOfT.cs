// Stand-in for MvvmCross' Android platform (not served here): a fragment for a view model of type TViewModel.
using MvvmCross.ViewModels;

namespace MvvmCross.Platforms.Android.Views.Fragments;

public class MvxFragment<TViewModel> : MvxFragment
    where TViewModel : class, IMvxViewModel
{
    public new TViewModel ViewModel
    {
        get => (TViewModel)base.ViewModel!;
        set => base.ViewModel = value;
    }

    protected override Type ViewModelType => typeof(TViewModel);
}
