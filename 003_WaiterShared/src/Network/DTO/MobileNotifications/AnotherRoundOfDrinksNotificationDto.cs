/*
 * Drinks notification for one table; user and department ids pass to the base record.
 */
using System;

namespace Waiter.Shared.Network.DTO.MobileNotifications;

public record class AnotherRoundOfDrinksNotificationDto(Guid UserId, Guid DepartmentId, int TableNumber) : MobileNotificationBaseDto(UserId, DepartmentId);
