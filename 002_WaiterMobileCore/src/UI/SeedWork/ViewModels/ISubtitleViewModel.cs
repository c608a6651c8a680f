namespace Waiter.Mobile.Core.UI.SeedWork.ViewModels;

public interface ISubtitleViewModel
{
    /// <summary>
    /// Text shown under the screen's title.
    /// </summary>
    string Subtitle { get; }
}
