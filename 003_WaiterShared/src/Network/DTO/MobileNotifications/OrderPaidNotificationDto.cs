namespace Waiter.Shared.Network.DTO.MobileNotifications;

/// <summary>
/// A payment of an order; LeftToPay is 0 once it is paid in full.
/// </summary>
public record OrderPaidNotificationDto(Guid UserId, Guid DepartmentId, int TableNumber, int OrderNumber, decimal LeftToPay)
    : MobileNotificationBaseDto(UserId, DepartmentId);
