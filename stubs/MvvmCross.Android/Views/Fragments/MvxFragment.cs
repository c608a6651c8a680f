// Stand-in for MvvmCross' Android platform (not served here): a fragment with a view model and a binding context.
using Android.OS;
using AndroidX.Fragment.App;
using MvvmCross.Binding.BindingContext;
using MvvmCross.ViewModels;

namespace MvvmCross.Platforms.Android.Views.Fragments;

/// <summary>
/// The presenter gives it its view model before it is added; a fragment added by the app's own code makes one
/// through IoC in OnCreate. OnResume tells the view model ViewAppeared, OnStop ViewDisappeared; the bindings go
/// with the view.
/// </summary>
public class MvxFragment : Fragment, IMvxBindingContextOwner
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
