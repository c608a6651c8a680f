/*
 * Card-on-entry page service exposing one asynchronous refresh operation.
 */
using System.Threading.Tasks;

namespace Waiter.Mobile.Core.UI.Pages.CardOnEntryPage
{
    public interface ICardOnEntryViewModelService
    {
        public Task Refresh();
    }
}
