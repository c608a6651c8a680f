namespace Waiter.Mobile.Core.UI.Pages.OrderPage.OrderSections
{
    /// <summary>
    /// A section the waiter sees and selects as the place new items go (a guest or a course).
    /// </summary>
    public interface IVisibleObservableSection : IObservableSection
    {
    }
}
