using MvvmCross.ViewModels;
using Waiter.Shared.Domain;

namespace Waiter.Mobile.Core.UI.Pages.Tables;

/// <summary>
/// A hall's header row in the tables list.
/// </summary>
public class ObservableSection(Section section) : MvxNotifyPropertyChanged
{
    public Section Section { get; } = section;

    public string Name => Section.Name;
}
