using Waiter.Shared.Domain;

namespace Waiter.Mobile.Core.Infrastructure.Repositories;

/// <summary>
/// The restaurant's discounts and surcharges as the plugin server knows them.
/// </summary>
public interface IDiscountsRepository
{
    Task<IReadOnlyList<Discount>> Get();
}
