/*
 * Record telling a department user that guests are seated at the given table.
 */
using System;

namespace Waiter.Shared.Network.DTO.MobileNotifications;

public record GuestsAreSeatedNotificationDto(Guid UserId, Guid DepartmentId, int Table) : MobileNotificationBaseDto(UserId, DepartmentId);
