// Stand-in for MvvmCross' Android platform (not served here): a dialog fragment with a view model and a binding context.
using Android.OS;
using AndroidX.Fragment.App;
using MvvmCross.Binding.BindingContext;
using MvvmCross.ViewModels;

namespace MvvmCross.Platforms.Android.Views.Fragments;

/// <summary>As MvxFragment, shown in a dialog.</summary>
public class MvxDialogFragment : DialogFragment, IMvxBindingContextOwner
{
    private IMvxViewModel? _viewModel;

    public IMvxBindingContext BindingContext { get; set; } = new MvxBindingContext();

    public IMvxViewModel? ViewModel
    {
        get => _viewModel;
        set
        {
            _viewModel = value;
            BindingContext.DataContext = value;
        }
    }

    protected virtual Type? ViewModelType => null;

    public override void OnCreate(Bundle? savedInstanceState)
    {
        base.OnCreate(savedInstanceState);
        ViewModel ??= MvxViewModelRequests.Load(ViewModelType);
    }

    public override void OnResume()
    {
        base.OnResume();
        ViewModel?.ViewAppeared();
    }

    public override void OnStop()
    {
        base.OnStop();
        ViewModel?.ViewDisappeared();
    }

    public override void OnDestroyView()
    {
        base.OnDestroyView();
        BindingContext.ClearAllBindings();
    }
}
