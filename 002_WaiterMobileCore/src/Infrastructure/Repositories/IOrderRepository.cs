using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Waiter.Shared.Domain;
using Waiter.Shared.Domain.OrderAggregate;
using Waiter.Shared.Enums;
using Waiter.Shared.Network.DTO;
using Waiter.Shared.Network.DTO.OrderCreation;

namespace Waiter.Mobile.Core.Infrastructure.Repositories
{
    /// <summary>
    /// The orders as the plugin server keeps them: each call is one request that reads or changes
    /// an order there.
    /// </summary>
    public interface IOrderRepository
    {
        Task<Order> GetOrder(Guid orderId);

        Task<Order> GetOrderByClientCard(string card);

        Task<Order> CreateOrder(OrderDto order);

        Task<Order> CreateAdditionalOrder(Guid tableId);

        Task DeleteOrder(Guid orderId);

        Task AddProductItem(Guid orderId, Guid guestId, OrderProduct item);

        Task AddCombo(Guid orderId, Guid guestId, OrderCombo combo);

        Task AddOrderCoperto(Guid orderId, Guid guestId, OrderCoperto coperto);

        Task AddGuest(Order order, Guest guest);

        Task DeleteGuest(Order order, Guid guestId);

        Task RenameOrderGuest(Guid orderId, Guid guestId, string name);

        Task MoveItemsToGuest(Guid orderId, Guid guestId, IReadOnlyList<Guid> itemIds);

        Task DeleteOrderCombo(Guid orderId, Guid comboId);

        Task DeleteUnprintedItem(Guid orderId, Guid itemId);

        Task CookCourse(Guid orderId, CourseNumber course);

        Task CookProduct(Guid orderId, Guid itemId);

        Task ServeItem(Guid orderId, Guid itemId);

        Task UnserveItem(Guid orderId, Guid itemId);

        Task SetOrderItemAmount(Guid orderId, Guid itemId, decimal amount);

        Task SetOrderComboAmount(Guid orderId, Guid comboId, int amount);

        Task SetOrderItemComment(Guid orderId, Guid itemId, string comment);

        Task DeleteOrderItemComment(Guid orderId, Guid itemId);

        Task SetOrderItemCourse(Guid orderId, Guid itemId, CourseNumber course);

        Task SetOrderItemSize(Guid orderId, Guid itemId, Guid sizeId);

        Task SetOrderItemModifiers(Guid orderId, Guid itemId, IReadOnlyList<OrderModifier> modifiers);

        Task SetOpenPrice(Guid orderId, Guid itemId, decimal price);

        Task SetMarkingCode(Guid orderId, Guid itemId, MarkingCodeInfo markingCodeInfo);

        Task PrintNotPrintedItems(Guid orderId, List<Guid> itemIds);

        Task ChangeOrderType(Guid orderId, Guid orderTypeId);

        Task ChangeWaiter(Guid orderId, Guid waiterId);

        Task PrintGuestBill(Guid orderId, Guid guestId);

        Task<IReadOnlyList<ComboCategory>> GetComboCategories(Guid orderId);

        Task MixOrderItems(Guid orderId, Guid itemId, Guid nextItemId);

        Task<OrderSplitRequirement> GetOrderSplitRequirement(Guid orderId);

        Task SplitOrder(Guid orderId);

        Task SplitOrderItem(Guid orderId, Guid itemId, IReadOnlyList<GuestSplit> splits);

        Task RemovePrintedItems(Guid orderId, RemovePrintedItemsDto removal);

        Task<Order> MoveItemsToNewOrder(Guid orderId, IReadOnlyList<Guid> itemIds);
    }
}
