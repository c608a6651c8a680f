/*
 * Handles a dishes-ready push for one table. If the main activity has focus, it first updates what
 * is on screen, then posts a group summary and one notification per ready dish. The on-screen
 * update marks matching products of an open order as ready, or refreshes the orders list when that
 * page is shown. The tag includes the table id, so each table's dishes form a separate group; two
 * dishes for table 5 give one summary plus two notifications titled with that table number.
 */
using Android.App;
using AndroidX.Core.App;
using AndroidX.Fragment.App;
using Microsoft.Maui.ApplicationModel;
using MvvmCross.Platforms.Android.Views.Fragments;
using Waiter.Mobile.Core.UI.Pages.OrderPage.OrderItems;
using Waiter.Mobile.Core.UI.Pages.OrderPage.ViewModels;
using Waiter.Shared.Network.DTO.MobileNotifications;
using Waiter.Shared.Resources;
using WaiterAndroid.UI.Pages.MainPage;
using WaiterAndroid.UI.Pages.OrdersPage;
using WaiterAndroid.UI.SeedWork;
using Fragment = AndroidX.Fragment.App.Fragment;
using OrderItemStatusInternal = Waiter.Shared.Enums.OrderItemStatusInternal;

namespace WaiterAndroid.Infrastructure.Notifications.NotificationHandlers;

public class DishesReadyNotificationHandler : PushNotificationHandler
{
    private readonly DishesReadyNotificationDto _notificationDto;

    public DishesReadyNotificationHandler(DishesReadyNotificationDto notificationDto)
    {
        _notificationDto = notificationDto;
    }
    
    /// <summary>
    /// This one value is both the Notify tag and the group key for the summary and every dish
    /// notification.
    /// </summary>
    protected override string NotificationTypeTag => $"DishesReady{_notificationDto.TableId}";
    
    protected override int NotificationId => _notificationDto.TableId.GetHashCode();
    
    protected override int SmallIcon => Resource.Drawable.ic_waiter_call;

    public override void Handle(NotificationManager notificationManager)
    {
        UpdateAppData();
        
        CreateSummaryNotificationIfAvailable(notificationManager);

        foreach (var readyDish in _notificationDto.ReadyDishes)
        {
            var notification = CreateNotification(
                string.Format(Translate.TableWithNumber, _notificationDto.TableNumber),
                readyDish.Name);
            // Each dish uses its own hash code as its id, so dishes don't replace each other
            // within the table's tag.
            notificationManager.Notify(NotificationTypeTag, readyDish.GetHashCode(), notification.Build());
        }
    }

    private void UpdateAppData()
    {
        // Screen updates are skipped when the main activity is not current or has no window focus,
        // and then only the notifications are posted.
        if (Platform.CurrentActivity is not MainActivity { HasWindowFocus: true } afterLoginFragmentHostActivity)
        {
            return;
        }
            
        var currentFragment = afterLoginFragmentHostActivity.SupportFragmentManager.FindFragmentById(Resource.Id.fragmentContainer);
        SetItemsStatusesForCurrentOrder(currentFragment);
        RefreshOrdersPage(currentFragment);
    }

    private void SetItemsStatusesForCurrentOrder(Fragment? currentFragment)
    {
        if (currentFragment is not MvxFragment mvxFragment) return;

        if (mvxFragment.ViewModel is not IOrderViewModel orderViewModel) return;
        
        // `!= true` also returns when there is no order, so products are only touched when the
        // open order covers this table.
        if (orderViewModel.SafeOrder?.Tables.Any(x => x.Id == _notificationDto.TableId) != true) return;

        var orderProducts = orderViewModel.Elements.OfType<ObservableOrderProduct>().ToList();
        
        foreach (var readyDish in _notificationDto.ReadyDishes)
        {
            var orderedProduct = orderProducts.FirstOrDefault(x => x.Id == readyDish.Id);
            // Dishes not found in the order are ignored, and the status is only assigned when it
            // is not already Ready.
            if (orderedProduct is not null && orderedProduct.Status != OrderItemStatusInternal.Ready)
            {
                orderedProduct.Status = OrderItemStatusInternal.Ready;
            }
        }
    }
    
    private static void RefreshOrdersPage(Fragment? currentFragment)
    {
        if (currentFragment is OrdersFragment ordersFragment)
        {
            ordersFragment.ViewModel?.RefreshCommand.Execute();
        }
    }
}
