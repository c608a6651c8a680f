using MvvmCross.ViewModels;
using Waiter.Shared.Domain;

namespace Waiter.Mobile.Core.UI.Pages.SectionsFilter;

/// <summary>
/// A hall in the sections filter, ticked while its tables and orders are shown.
/// </summary>
public class ObservableFilterSection(Section section) : MvxNotifyPropertyChanged
{
    private bool _isSelected;

    public Section Section { get; } = section;

    public string Name => Section.Name;

    public bool IsSelected
    {
        get => _isSelected;
        set => SetProperty(ref _isSelected, value);
    }
}
