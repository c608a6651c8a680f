/*
 * Abstract base for bindable checkout entries that expose whether they are clickable and an
 * asynchronous click handler.
 */
using System.Threading.Tasks;
using MvvmCross.ViewModels;

namespace Waiter.Mobile.Core.UI.Pages.CheckoutPayment;

public abstract class CheckoutObservableItem : MvxNotifyPropertyChanged
{
    public abstract bool Clickable { get; }
    public abstract Task OnClick();
}
