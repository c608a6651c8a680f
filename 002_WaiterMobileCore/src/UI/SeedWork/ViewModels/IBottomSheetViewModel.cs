/*
 * A view model for a bottom sheet, which must provide a close command.
 */
using MvvmCross.Commands;
using MvvmCross.ViewModels;

namespace Waiter.Mobile.Core.UI.SeedWork.ViewModels;

public interface IBottomSheetViewModel : IMvxViewModel
{
    MvxAsyncCommand CloseCommand { get; }
}
