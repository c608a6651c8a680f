namespace Waiter.Mobile.Core.UI.SeedWork;

/// <summary>
/// An item shown as a button that is filled while selected.
/// </summary>
public interface ISelectedContainedButton
{
    string Name { get; }

    bool IsSelected { get; set; }
}
