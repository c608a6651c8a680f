namespace Waiter.Mobile.Core.UI.SeedWork.ViewModels;

/// <summary>
/// Navigation parameter of a page that gives a result back: the callback receives it.
/// </summary>
public record ViewModelResultParameter<TResult>(Action<TResult> Callback);
