/*
 * Bindable list element that answers short and long clicks asynchronously.
 */
using System.Threading.Tasks;
using MvvmCross.ViewModels;

namespace Waiter.Mobile.Core.UI.Pages.OrderPage
{
    public interface ICollectionElement : IMvxNotifyPropertyChanged
    {
        Task OnClick();

        Task OnLongClick();
    }
}
