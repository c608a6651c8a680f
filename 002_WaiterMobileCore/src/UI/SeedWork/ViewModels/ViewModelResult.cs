/*
 * Base for view models whose navigation parameter carries a callback for their result.
 */
namespace Waiter.Mobile.Core.UI.SeedWork.ViewModels;

public abstract class ViewModelResult<TParameter, TResult> : ViewModel<TParameter>, IResultViewModel<TParameter, TResult>
    where TParameter : ViewModelResultParameter<TResult>
{
}
