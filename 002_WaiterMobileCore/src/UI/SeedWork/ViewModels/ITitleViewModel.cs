/*
 * Exposes a title string for view models that display one.
 */
namespace Waiter.Mobile.Core.UI.SeedWork.ViewModels;

public interface ITitleViewModel
{
    string Title { get; }
}
