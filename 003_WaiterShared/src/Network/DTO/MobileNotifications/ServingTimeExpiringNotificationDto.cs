/*
 * Mobile notification payload naming a table number and the dish.
 */
using System;

namespace Waiter.Shared.Network.DTO.MobileNotifications;

/// <summary>
/// UserId and DepartmentId go to the base record's constructor.
/// </summary>
public record ServingTimeExpiringNotificationDto
    ( Guid UserId
    , Guid DepartmentId
    , int Table
    , string DishName
    ) : MobileNotificationBaseDto(UserId, DepartmentId);
