/*
 * Product categories in a read-only dictionary, keyed by Guid for lookup by id.
 */
using System;
using System.Collections.Generic;
using Waiter.Shared.Domain.ProductCategories;

namespace Waiter.Shared.Network.DTO.ProductCategories;

public record ProductCategoriesDto(IReadOnlyDictionary<Guid, ProductCategory> ProductCategories);
