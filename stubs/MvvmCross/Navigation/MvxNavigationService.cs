// Stand-in for MvvmCross (not served here): creates view models through the IoC container and hands them to the view presenter.
using MvvmCross.IoC;
using MvvmCross.Presenters;
using MvvmCross.ViewModels;

namespace MvvmCross.Navigation;

public class MvxNavigationService : IMvxNavigationService
{
    private readonly IMvxIoCProvider _ioc;

    public MvxNavigationService(IMvxIoCProvider ioc) => _ioc = ioc;

    public Task<bool> Navigate<TViewModel>()
        where TViewModel : IMvxViewModel
    {
        var viewModel = (TViewModel)_ioc.IoCConstruct(typeof(TViewModel));
        viewModel.Prepare();
        return Show(viewModel);
    }

    public Task<bool> Navigate<TViewModel, TParameter>(TParameter param)
        where TViewModel : IMvxViewModel<TParameter>
    {
        var viewModel = (TViewModel)_ioc.IoCConstruct(typeof(TViewModel));
        viewModel.Prepare();
        viewModel.Prepare(param);
        return Show(viewModel);
    }

    public Task<bool> Close(IMvxViewModel viewModel)
        => Presenter?.Close(viewModel) ?? Task.FromResult(true);

    public Task<bool> ChangePresentation(MvxPresentationHint hint)
        => Presenter?.ChangePresentation(hint) ?? Task.FromResult(true);

    /// <summary>Looked up on each call, so the platform may register its presenter after this service.</summary>
    private IMvxViewPresenter? Presenter => _ioc.TryResolve<IMvxViewPresenter>(out var presenter) ? presenter : null;

    /// <summary>
    /// Initialize starts before the view is shown and is awaited after, so a view model can close
    /// itself from Initialize and the caller's await covers the whole initialization.
    /// </summary>
    private async Task<bool> Show(IMvxViewModel viewModel)
    {
        var initialize = viewModel.Initialize();
        var presenter = Presenter;
        var shown = presenter == null || await presenter.Show(viewModel);
        await initialize;
        return shown;
    }
}
