namespace Waiter.Shared.Network.DTO.MobileNotifications;

/// <summary>
/// A table calling its waiter, to come or to take a payment.
/// </summary>
public record WaiterCallNotificationDto(Guid UserId, Guid DepartmentId, int Table) : MobileNotificationBaseDto(UserId, DepartmentId);
