/*
 * Record telling a department user about a new order at the given table number.
 */
using System;

namespace Waiter.Shared.Network.DTO.MobileNotifications;

public record NewOrderNotificationDto(Guid UserId, Guid DepartmentId, int TableNumber) : MobileNotificationBaseDto(UserId, DepartmentId);
