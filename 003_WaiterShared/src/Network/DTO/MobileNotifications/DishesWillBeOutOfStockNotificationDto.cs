/*
 * Record telling a user in a department which named dishes will soon run out.
 */
using System;
using System.Collections.Generic;

namespace Waiter.Shared.Network.DTO.MobileNotifications;

public record DishesWillBeOutOfStockNotificationDto(Guid UserId, Guid DepartmentId, IReadOnlyList<string> Dishes) : MobileNotificationBaseDto(UserId, DepartmentId);
