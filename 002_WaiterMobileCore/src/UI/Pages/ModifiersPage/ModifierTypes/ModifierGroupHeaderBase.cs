using MvvmCross.ViewModels;

namespace Waiter.Mobile.Core.UI.Pages.ModifiersPage.ModifierTypes;

/// <summary>
/// The header row of a group of the modifiers page: what the group's choice costs and whether it
/// meets the group's minimum.
/// </summary>
public abstract class ModifierGroupHeaderBase(string name, Action changed) : MvxNotifyPropertyChanged
{
    public string Name { get; } = name;

    public virtual int MinAmount => 0;

    public virtual int MaxAmount => 0;

    public abstract decimal? Cost { get; }

    public abstract bool RequiredSatisfied { get; }

    protected void Changed()
    {
        RaiseAllPropertiesChanged();
        changed();
    }
}
