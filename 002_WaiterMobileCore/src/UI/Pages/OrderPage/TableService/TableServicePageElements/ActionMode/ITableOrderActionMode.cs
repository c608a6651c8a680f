/*
 * Table-service selection mode that adds mix and split commands to the shared mode; split uses the
 * TryCatch command type.
 */
using MvvmCross.Commands;
using Waiter.Mobile.Core.Application.Commands;
using Waiter.Mobile.Core.UI.Pages.OrderPage.PageElements.ActionMode;

namespace Waiter.Mobile.Core.UI.Pages.OrderPage.TableService.TableServicePageElements.ActionMode
{
    public interface ITableOrderActionMode : IObservableActionMode
    {
        MvxAsyncCommand MixCommand { get; }
        TryCatchMvxAsyncCommand SplitCommand { get; }
    }
}
