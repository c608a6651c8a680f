namespace Waiter.Shared.Network.DTO.MobileNotifications;

/// <summary>
/// A notification for one user of one department; a broadcast names neither.
/// </summary>
public record MobileNotificationBaseDto(Guid UserId, Guid DepartmentId)
{
    public MobileNotificationBaseDto() : this(Guid.Empty, Guid.Empty)
    {
    }
}
