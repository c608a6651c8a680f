using System;
using System.Collections.Generic;

namespace Waiter.Shared.Network.DTO.MobileNotifications
{
    /// <summary>
    ///     Dishes out of stock notification message.
    /// </summary>
    /// <param name="UserId">Id of the user.</param>
    /// <param name="DepartmentId">Id of the department.</param>
    /// <param name="Dishes">List of dishes out of stock.</param>
    public record DishesOutOfStockNotificationDto(Guid UserId, Guid DepartmentId, IReadOnlyList<string> Dishes)
        : MobileNotificationBaseDto(
            UserId,
            DepartmentId);
}
