/*
 * Represents a service line in an order whose subtotal is always the service product's own price,
 * regardless of the menu passed in.
 */
using System;
using Waiter.Shared.Domain.MenuAggregate;

namespace Waiter.Shared.Domain.OrderAggregate;

public record OrderService(Guid Id, Product Service) : OrderItem(Id)
{
    #region Mapped properties

    /// <summary>
    /// Услуга
    /// </summary>
    public Product Service { get; init; } = Service;

    /// <summary>
    /// Признак уже начата
    /// </summary>
    public bool IsStarted { get; set; }

    #endregion

    /// <inheritdoc />
    public override decimal GetSubtotal(Menu menu)
    {
        // No amount, deletion flag or modifiers apply here, so the price is never scaled or
        // zeroed.
        return Service.Price;
    }
}
