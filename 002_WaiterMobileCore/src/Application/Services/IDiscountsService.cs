/*
 * Declares discount operations: reading the discounts, and adding or removing one on an order by
 * its id, optionally with a sum.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Waiter.Shared.Domain;
using Waiter.Shared.Domain.OrderAggregate;

namespace Waiter.Mobile.Core.Application.Services
{
    public interface IDiscountsService
    {
        Task<IReadOnlyList<Discount>> GetDiscounts();

        Task AddDiscount(Order order, Guid discountId);

        Task AddDiscount(Order order, Guid discountId, decimal sum);

        Task RemoveDiscount(Order order, Guid discountId);
    }
}
