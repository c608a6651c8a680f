using System.Threading.Tasks;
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
        new FastFoodOrderActionMode ActionMode { get; }

        /// <summary>
        /// Gives the tab its new name, here and on the server.
        /// </summary>
        Task RenameTab(string name);
    }
}
