namespace Waiter.Shared.Network.DTO.MobileNotifications;

/// <summary>
/// Dishes the kitchen readied for a table; a dish's Id is its order item's.
/// </summary>
public record DishesReadyNotificationDto(Guid UserId, Guid DepartmentId, int TableNumber, Guid TableId, List<DishesReadyNotificationDto.ReadyDish> ReadyDishes)
    : MobileNotificationBaseDto(UserId, DepartmentId)
{
    public record ReadyDish(Guid Id, string Name);
}
