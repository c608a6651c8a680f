/*
 * Exposes discounts through a thin service with no state or checks of its own. Listing comes
 * straight from the discounts repository, while adding a discount to an order, with or without an
 * explicit sum, and removing one are passed unchanged to the order service. Removal maps to the
 * order service's DeleteDiscount.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using System;
using Waiter.Shared.Domain;
using Waiter.Shared.Domain.OrderAggregate;
using Waiter.Mobile.Core.Infrastructure.Repositories;
using Waiter.Mobile.Core.Application.OrderRepositoryManager;

namespace Waiter.Mobile.Core.Application.Services
{
    public class DiscountsService : IDiscountsService
    {
        private readonly IDiscountsRepository _discountsRepository;
        private readonly IOrderService _orderService;

        public DiscountsService(IDiscountsRepository discountsRepository, IOrderService orderService)
        {
            _discountsRepository = discountsRepository;
            _orderService = orderService;
        }

        public Task<IReadOnlyList<Discount>> GetDiscounts() =>
            _discountsRepository.Get();

        public Task AddDiscount(Order order, Guid discountId) =>
             _orderService.AddDiscount(order, discountId);
        
        public Task AddDiscount(Order order, Guid discountId, decimal sum) =>
          _orderService.AddDiscount(order, discountId, sum);

        public Task RemoveDiscount(Order order, Guid discountId) =>
            _orderService.DeleteDiscount(order, discountId);
    }
}
