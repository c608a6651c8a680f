/*
 * Shows every hall of the login with a tick, set when its id is among the halls passed in. Done
 * returns the ticked halls through the parameter's callback; Cancel closes with no result.
 */
using MvvmCross.Commands;
using Waiter.Mobile.Core.Application;
using Waiter.Mobile.Core.UI.Extensions;
using Waiter.Mobile.Core.UI.SeedWork.ViewModels;
using Waiter.Shared.Domain;

namespace Waiter.Mobile.Core.UI.Pages.SectionsFilter;

/// <summary>
/// The halls of the login, the shown ones ticked; OK closes with the ticked halls, Cancel without a result.
/// </summary>
public class SectionsFilterViewModel(ILoginSession loginSession) : ViewModelResult<SectionsFilterViewModel.Parameter, IReadOnlyList<Section>>
{
    public record Parameter(Action<IReadOnlyList<Section>> Callback, IReadOnlyList<Section> Selected)
        : ViewModelResultParameter<IReadOnlyList<Section>>(Callback);

    public IReadOnlyList<ObservableFilterSection> Sections { get; private set; } = [];

    public MvxAsyncCommand CancelCommand => new(() => NavigationService.Close(this));

    public MvxAsyncCommand DoneCommand => new(() =>
        NavigationService.CloseWithResult(this, Sections.Where(x => x.IsSelected).Select(x => x.Section).ToList()));

    public override void Prepare(Parameter parameter)
    {
        base.Prepare(parameter);
        // Halls are matched by id, not by reference, so passed-in halls from another source still
        // tick; passed halls that the login lacks are dropped.
        Sections = loginSession.Sections
            .Select(x => new ObservableFilterSection(x) { IsSelected = parameter.Selected.Any(s => s.Id == x.Id) })
            .ToList();
    }
}
