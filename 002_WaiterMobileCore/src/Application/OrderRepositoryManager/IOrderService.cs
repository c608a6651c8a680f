using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Waiter.Shared.Domain;
using Waiter.Shared.Domain.MenuAggregate;
using Waiter.Shared.Domain.OrderAggregate;
using Waiter.Shared.Domain.Users;
using Waiter.Shared.Enums;
using Waiter.Shared.Network.DTO;
using Waiter.Shared.Network.DTO.OrderCreation;

namespace Waiter.Mobile.Core.Application.OrderRepositoryManager
{
    /// <summary>
    /// The order page's edits and requests. The void edits are queued and saved in order in the
    /// background; <see cref="Save"/> waits until every queued edit is on the server.
    /// </summary>
    public interface IOrderService
    {
        void AddProduct(Guid orderId, Guest guest, OrderProduct product);

        void AddCombo(Order order, Guest guest, OrderCombo combo);

        void AddOrderCoperto(Guid orderId, Guest guest, OrderCoperto coperto);

        void AddGuest(Order order, Guest guest);

        void DeleteGuest(Order order, Guest guest);

        void DeleteOrderCombo(Order order, Guid comboId);

        void DeleteUnprintedItem(Order order, Guid itemId);

        void CookCourse(Order order, CourseNumber course);

        void CookProduct(Order order, Guid itemId);

        void MoveItemsToGuest(Order order, Guid guestId, IReadOnlyList<Guid> itemIds);

        void RenameOrderGuest(Order order, Guid guestId, string name);

        void SaveOrderItemCourse(Order order, Guid itemId, CourseNumber course);

        void SaveOrderItemAmount(Order order, Guid itemId, decimal amount);

        void SaveOrderComboAmount(Order order, Guid comboId, int amount);

        void SaveOrderItemComment(Order order, Guid itemId, string? comment);

        void ServeItem(Order order, Guid itemId);

        void UnserveItem(Order order, Guid itemId);

        void SetOpenPrice(Order order, Guid itemId, decimal price);

        void SaveOrderItemSize(Order order, Guid itemId, ProductSize size);

        void SaveOrderItemModifiers(Order order, Guid itemId, IReadOnlyList<OrderModifier> modifiers);

        void SetMarkingCode(Order order, Guid itemId, MarkingCodeInfo info);

        Task Save();

        Task<Order> GetOrder(Guid id);

        Task<Order> GetOrderByClientCard(string card);

        Task<Order> CreateOrder(OrderDto dto);

        Task<Order> CreateAdditionalOrder(Guid tableId);

        Task DeleteOrder(Guid id);

        Task<IReadOnlyList<ComboCategory>> GetComboCategories(Guid orderId);

        Task PrintGuestBillForGuest(Guid orderId, Guid guestId);

        Task PrintNotPrintedItems(Guid orderId, List<Guid> itemIds);

        Task ChangeOrderType(Order order, OrderType type);

        Task ChangeWaiter(Order order, User waiter);

        Task<OrderSplitRequirement> GetOrderSplitRequirement(Guid orderId);

        Task HandleOrderSplitAllowed(Func<Task> split, Func<Task> pay);

        Task HandleOrderSplitRequired(Func<Task> split);

        Task SplitOrder(Guid orderId);

        Task MixOrderItems(Guid orderId, Guid itemId, Guid nextItemId);

        Task RemovePrintedItems(Guid orderId, RemovePrintedItemsDto removal);

        Task<Order> MoveItemsToNewOrder(Guid orderId, IReadOnlyList<Guid> itemIds);
    }
}
