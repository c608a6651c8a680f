// Stand-in for MvvmCross (not served here): base view model with the lifecycle hooks navigation and views call.
namespace MvvmCross.ViewModels;

public abstract class MvxViewModel : MvxNotifyPropertyChanged, IMvxViewModel
{
    public virtual void Prepare()
    {
    }

    public virtual Task Initialize() => Task.CompletedTask;

    public virtual void ViewAppeared()
    {
    }

    public virtual void ViewDisappeared()
    {
    }

    public void SaveState(IMvxBundle state) => SaveStateToBundle(state);

    public void ReloadState(IMvxBundle state) => ReloadFromBundle(state);

    protected virtual void SaveStateToBundle(IMvxBundle bundle)
    {
    }

    protected virtual void ReloadFromBundle(IMvxBundle state)
    {
    }
}
