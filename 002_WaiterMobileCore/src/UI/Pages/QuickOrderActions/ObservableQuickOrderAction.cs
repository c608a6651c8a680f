using MvvmCross.ViewModels;

namespace Waiter.Mobile.Core.UI.Pages.QuickOrderActions;

/// <summary>
/// One action of the quick order actions sheet.
/// </summary>
public abstract class ObservableQuickOrderAction(QuickOrderActionType type) : MvxNotifyPropertyChanged
{
    public QuickOrderActionType Type { get; } = type;

    public abstract string Name { get; }

    public Task Click() => OnClickInternal();

    protected abstract Task OnClickInternal();
}
