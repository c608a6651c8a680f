/*
 * A view model whose navigation parameter must derive from ViewModelResultParameter of its result
 * type, and which exposes that parameter.
 */
using MvvmCross.ViewModels;

namespace Waiter.Mobile.Core.UI.SeedWork.ViewModels;

public interface IResultViewModel<TParameter, TResult> : IMvxViewModel<TParameter>
    where TParameter : ViewModelResultParameter<TResult>
{
    TParameter NavigationParameter { get; }
}
