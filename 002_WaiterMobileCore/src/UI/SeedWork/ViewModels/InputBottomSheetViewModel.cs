/*
 * Base for bottom sheets with one text field. Subclasses supply the title and the Done action, and
 * can show an input error through IsInputErrorVisible.
 */
using MvvmCross.Commands;

namespace Waiter.Mobile.Core.UI.SeedWork.ViewModels;

/// <summary>
/// A bottom sheet with one text input and a Done button.
/// </summary>
public abstract class InputBottomSheetViewModel<TParameter> : ViewModel<TParameter>, IBottomSheetViewModel, ITitleViewModel
{
    private string _input = string.Empty;
    private bool _isInputErrorVisible;

    public abstract string Title { get; }

    public string Input
    {
        get => _input;
        set => SetProperty(ref _input, value);
    }

    public bool IsInputErrorVisible
    {
        get => _isInputErrorVisible;
        set => SetProperty(ref _isInputErrorVisible, value);
    }

    /// <summary>
    /// Virtual, so a subclass can replace the Done command, for example to add a can-execute check.
    /// </summary>
    public virtual MvxAsyncCommand DoneCommand => new(OnOkClick);

    public MvxAsyncCommand CloseCommand => new(() => NavigationService.Close(this));

    public abstract Task OnOkClick();
}
