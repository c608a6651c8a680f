using Waiter.Shared.Domain.MenuAggregate;

namespace Waiter.Mobile.Core.Application;

/// <summary>
/// The restaurant's cover charge: the coperto products and each section's default one.
/// </summary>
public record CopertoSettings(bool Enabled, IReadOnlyList<Guid> Products, IReadOnlyList<CopertoDefault> DefaultCoperto)
{
    public bool IsCoperto(Product product) => Products.Contains(product.Id);
}
