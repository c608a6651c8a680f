// Stand-in for MvvmCross (not served here): base view model that receives a navigation parameter.
namespace MvvmCross.ViewModels;

public abstract class MvxViewModel<TParameter> : MvxViewModel, IMvxViewModel<TParameter>
{
    /// <summary>Called by navigation after Prepare() and before Initialize.</summary>
    public virtual void Prepare(TParameter parameter)
    {
    }
}
