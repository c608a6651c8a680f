// Stand-in for MvvmCross' Android platform (not served here): an activity with a view model and a binding context.
using Android.OS;
using AndroidX.AppCompat.App;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.ViewModels;

namespace MvvmCross.Platforms.Android.Views;

/// <summary>
/// OnCreate takes the view model the presenter prepared for this activity's intent; started by the phone itself
/// (launcher, link) it makes one through IoC with Prepare() and Initialize(). OnResume tells the view model
/// ViewAppeared, OnStop ViewDisappeared; SetContentView(layout) inflates with bindings.
/// </summary>
public abstract class MvxActivity : AppCompatActivity, IMvxBindingContextOwner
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

    public override void SetContentView(int layoutResID) => SetContentView(this.BindingInflate(layoutResID, null));

    protected override void OnCreate(Bundle? savedInstanceState)
    {
        base.OnCreate(savedInstanceState);
        ViewModel ??= MvxViewModelRequests.TakeOrLoad(Intent, ViewModelType);
    }

    protected override void OnResume()
    {
        base.OnResume();
        ViewModel?.ViewAppeared();
    }

    protected override void OnStop()
    {
        base.OnStop();
        ViewModel?.ViewDisappeared();
    }

    protected override void OnDestroy()
    {
        BindingContext.ClearAllBindings();
        base.OnDestroy();
    }
}
