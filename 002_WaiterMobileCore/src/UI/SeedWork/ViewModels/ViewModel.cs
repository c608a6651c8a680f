/*
 * Gives each view model a navigation service, the parameter handed to Prepare, and a bindable
 * progress flag that DelayedProgressBar switches through ShowProgress and HideProgress around
 * awaited work.
 */
using MvvmCross;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;

namespace Waiter.Mobile.Core.UI.SeedWork.ViewModels;

/// <summary>
/// Base of the app's view models: the navigation parameter, the navigation service and a progress
/// indicator shown through <see cref="DelayedProgressBar"/>.
/// </summary>
public abstract class ViewModel<TParameter> : MvxViewModel<TParameter>, IProgressBarViewModel
{
    private bool _isProgressVisible;

    /// <summary>
    /// Resolved from the MvvmCross container at construction, so the container must be set up
    /// first.
    /// </summary>
    public IMvxNavigationService NavigationService { get; } = Mvx.IoCProvider!.Resolve<IMvxNavigationService>();

    /// <summary>
    /// Holds the type's default until Prepare runs during navigation.
    /// </summary>
    public TParameter NavigationParameter { get; private set; } = default!;

    public bool IsProgressVisible
    {
        get => _isProgressVisible;
        // SetProperty notifies bindings only when the value actually changes.
        private set => SetProperty(ref _isProgressVisible, value);
    }

    public override void Prepare(TParameter parameter) => NavigationParameter = parameter;

    public void ShowProgress() => IsProgressVisible = true;

    public void HideProgress() => IsProgressVisible = false;

    public Task<T> DoWithProgress<T>(Func<Task<T>> task) => DelayedProgressBar.DoWithProgress(task, ShowProgress, HideProgress);

    public Task<T> DoWithProgress<T>(Task<T> task) => DelayedProgressBar.DoWithProgress(task, ShowProgress, HideProgress);

    public Task DoWithProgress(Func<Task> task) => DelayedProgressBar.DoWithProgress(task, ShowProgress, HideProgress);

    public Task DoWithProgress(Task task) => DelayedProgressBar.DoWithProgress(task, ShowProgress, HideProgress);
}
