using MvvmCross.Commands;
using Waiter.Mobile.Core.UI.Pages.OrderPage.OrderItems;
using Waiter.Mobile.Core.UI.SeedWork.ViewModels;
using Waiter.Shared.Resources;

namespace Waiter.Mobile.Core.UI.Pages.RemoveItems;

/// <summary>
/// Removes printed items of an order: how many of each, and at whose expense; the reason is asked
/// next, on the removal reasons page.
/// </summary>
public class RemoveItemsAmountViewModel : ViewModel<RemoveItemsAmountViewModel.Parameter>
{
    public record Parameter(Guid OrderId, IReadOnlyList<IObservableItem> Items);

    public RemoveItemsAmountViewModel()
    {
        WriteoffTypes = [new WriteoffOnHouseUI(OnSelectionChanged), new WriteoffOnOrderWaiterUI(OnSelectionChanged), new WriteoffOnAnotherEmployeeUI(OnSelectionChanged)];
    }

    public string Title => Translate.RemoveItems;

    public IReadOnlyList<ObservableRemovedItem> Items { get; private set; } = [];

    public IReadOnlyList<WriteoffTypeUI> WriteoffTypes { get; }

    public WriteoffTypeUI? SelectedWriteoffType => WriteoffTypes.FirstOrDefault(x => x.IsSelected);

    public MvxAsyncCommand<WriteoffTypeUI> WriteoffTypeClickCommand => new(SelectWriteoffType);

    /// <summary>
    /// Goes on to the reasons once a write-off kind is chosen and something is to be removed.
    /// </summary>
    public MvxAsyncCommand NextCommand => new(Next, () => SelectedWriteoffType != null && Items.Any(x => x.Amount > 0));

    public MvxAsyncCommand CloseCommand => new(() => NavigationService.Close(this));

    public override void Prepare(Parameter parameter)
    {
        base.Prepare(parameter);
        Items = parameter.Items.Select(x => new ObservableRemovedItem(x)).ToList();
    }

    private Task SelectWriteoffType(WriteoffTypeUI type)
    {
        switch (type)
        {
            case WriteoffOnHouseUI onHouse:
                Select(onHouse.SetSelected);
                break;
            case WriteoffOnOrderWaiterUI onOrderWaiter:
                Select(onOrderWaiter.SetSelected);
                break;
            case WriteoffOnAnotherEmployeeUI onEmployee:
                // The kind is chosen only with an employee; closing the list keeps the former choice.
                var parameter = new ChooseEmployeeViewModel.Parameter(user => Select(() => onEmployee.SetSelected(user)));
                return NavigationService.Navigate<ChooseEmployeeViewModel, ChooseEmployeeViewModel.Parameter>(parameter);
        }

        return Task.CompletedTask;
    }

    private void Select(Action setSelected)
    {
        foreach (var writeoffType in WriteoffTypes)
        {
            writeoffType.ResetState();
        }

        setSelected();
    }

    private void OnSelectionChanged() => RaisePropertyChanged(nameof(SelectedWriteoffType));

    private Task Next()
    {
        var writeoffType = SelectedWriteoffType!;
        var parameter = new RemovalReasonsViewModel.Parameter(
            NavigationParameter.OrderId,
            Items.Select(x => (x.Id, x.Amount, x.OrderedAmount)).ToList(),
            OnRemoved,
            writeoffType.Type,
            (writeoffType as WriteoffOnAnotherEmployeeUI)?.Employee?.Id);
        return NavigationService.Navigate<RemovalReasonsViewModel, RemovalReasonsViewModel.Parameter>(parameter);
    }

    /// <summary>
    /// The page closes and the order page of the items shows the server's order again.
    /// </summary>
    private async Task OnRemoved()
    {
        await NavigationService.Close(this).ConfigureAwait(false);
        if (NavigationParameter.Items.OfType<ObservableOrderItem>().FirstOrDefault() is { } item)
        {
            await item.ViewModel.TryReloadOrder().ConfigureAwait(false);
        }
    }
}
