/*
 * A product category record with no properties, so any two instances compare equal.
 */
namespace Waiter.Shared.Domain.ProductCategories;

public record ProductCategory;
