/*
 * Mobile notification payload with only a user, department and table number.
 */
using System;

namespace Waiter.Shared.Network.DTO.MobileNotifications;

public record TimeToTakeOrderNotificationDto
    ( Guid UserId
    , Guid DepartmentId
    , int Table
    ) : MobileNotificationBaseDto(UserId, DepartmentId);
