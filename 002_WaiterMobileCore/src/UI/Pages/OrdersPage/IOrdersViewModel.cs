/*
 * What an orders page gives the pages it opens: navigation, a refresh, and its service with the
 * login session.
 */
using MvvmCross.Commands;
using Waiter.Mobile.Core.UI.SeedWork.ViewModels;

namespace Waiter.Mobile.Core.UI.Pages.OrdersPage;

public interface IOrdersViewModel : IProgressBarViewModel
{
    MvvmCross.Navigation.IMvxNavigationService NavigationService { get; }

    MvxAsyncCommand RefreshCommand { get; }

    OrdersViewModelService ViewModelService { get; }
}
