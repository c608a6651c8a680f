/*
 * String keys of push notifications: a table's call for its waiter in three forms, a payment,
 * ready dishes, three stock changes and a new order. Each value equals its constant's name.
 */
namespace Waiter.Shared.Network.DTO.MobileNotifications;

/// <summary>
/// The push message's "notificationType" values.
/// </summary>
public static class NotificationConstants
{
    public const string WaiterCall = "WaiterCall";
    public const string WaiterCallCash = "WaiterCallCash";
    public const string WaiterCallCard = "WaiterCallCard";
    public const string OrderPaid = "OrderPaid";
    public const string DishesReady = "DishesReady";
    public const string DishesOutOfStock = "DishesOutOfStock";
    public const string DishesWillBeOutOfStock = "DishesWillBeOutOfStock";
    public const string DishesBackInStock = "DishesBackInStock";
    public const string NewOrder = "NewOrder";
}
