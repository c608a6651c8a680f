/*
 * Carries food pairing analytics: total revenue and dish count, with the same figures per waiter.
 */
using System.Collections.Generic;

namespace Waiter.Shared.Network.DTO;

public record FoodPairingsAnalyticsDto(decimal TotalRevenue, int DishesAmount, IReadOnlyList<FoodPairingsAnalyticsDto.AnalyticsByWaiter> DataByWaiters)
{
    public record AnalyticsByWaiter(string WaiterName, decimal Revenue, int DishesAmount);
}
