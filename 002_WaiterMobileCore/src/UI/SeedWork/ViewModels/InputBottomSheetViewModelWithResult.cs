namespace Waiter.Mobile.Core.UI.SeedWork.ViewModels;

/// <summary>
/// An input bottom sheet that gives its result back through the parameter's callback.
/// </summary>
public abstract class InputBottomSheetViewModel<TParameter, TResult> : InputBottomSheetViewModel<TParameter>, IResultViewModel<TParameter, TResult>
    where TParameter : ViewModelResultParameter<TResult>
{
}
