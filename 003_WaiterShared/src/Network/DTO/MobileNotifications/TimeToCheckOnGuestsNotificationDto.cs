/*
 * Mobile notification payload identifying one table by number for a user.
 */
using System;

namespace Waiter.Shared.Network.DTO.MobileNotifications;

public record TimeToCheckOnGuestsNotificationDto
    ( Guid UserId
    , Guid DepartmentId
    , int Table
    ) : MobileNotificationBaseDto(UserId, DepartmentId);
