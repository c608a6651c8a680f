using MvvmCross.Commands;
using Waiter.Mobile.Core.UI.Pages.OrderPage.FastFood.FastFoodPageElements.ActionMode;
using Waiter.Mobile.Core.UI.Pages.OrderPage.ViewModels;

namespace Waiter.Mobile.Core.UI.Pages.OrderPage.FastFood.ViewModels
{
    /// <summary>
    /// Adds tab renaming and a fast food action mode to the shared order view model.
    /// </summary>
    public interface IFastFoodOrderViewModel : IOrderViewModel
    {
        MvxAsyncCommand RenameTabCommand { get; }
        FastFoodOrderActionMode ActionMode { get; }
    }
}
