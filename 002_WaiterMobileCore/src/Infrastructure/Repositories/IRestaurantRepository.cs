using Waiter.Shared.Domain;
using Waiter.Shared.Domain.OrderAggregate;

namespace Waiter.Mobile.Core.Infrastructure.Repositories;

/// <summary>
/// The restaurant's lists that the plugin server keeps.
/// </summary>
public interface IRestaurantRepository
{
    Task<IReadOnlyList<OrderType>> GetOrderTypes();

    Task<IReadOnlyList<DeletionReason>> GetDeletionReasons();
}
