using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Waiter.Mobile.Core.Infrastructure.Network.Plugin;
using Waiter.Mobile.Core.Infrastructure.Network.Plugin.Endpoints;
using Waiter.Mobile.Core.Infrastructure.Network.Plugin.Endpoints.OrderEndpoints;
using Waiter.Shared.Domain;
using Waiter.Shared.Domain.OrderAggregate;
using Waiter.Shared.Enums;
using Waiter.Shared.Network.DTO;
using Waiter.Shared.Network.DTO.OrderCreation;

namespace Waiter.Mobile.Core.Infrastructure.Repositories
{
    /// <summary>
    /// Sends each order request to the plugin server of the connected terminal.
    /// </summary>
    public class OrderRepository : IOrderRepository
    {
        private readonly IPluginHttpContext _context;

        public OrderRepository(IPluginHttpContext context)
        {
            _context = context;
        }

        public Task<Order> GetOrder(Guid orderId) => _context.RunEndpoint(new GetOrderEndpoint(orderId));

        public Task<Order> GetOrderByClientCard(string card) => _context.RunEndpoint(new GetOrderByClientCardEndpoint(card));

        public Task<Order> CreateOrder(OrderDto order) => _context.RunEndpoint(new CreateTableOrderV1Endpoint(order));

        public Task<Order> CreateAdditionalOrder(Guid tableId) => _context.RunEndpoint(new CreateAdditionalOrderEndpoint(tableId));

        public Task DeleteOrder(Guid orderId) => _context.RunEndpoint(new DeleteOrderEndpoint(orderId));

        public Task AddProductItem(Guid orderId, Guid guestId, OrderProduct item) =>
            _context.RunEndpoint(new AddOrderProductEndpoint(orderId, guestId, item));

        public Task AddCombo(Guid orderId, Guid guestId, OrderCombo combo) =>
            _context.RunEndpoint(new AddComboEndpoint(orderId, guestId, combo));

        public Task AddOrderCoperto(Guid orderId, Guid guestId, OrderCoperto coperto) =>
            _context.RunEndpoint(new AddOrderCopertoEndpoint(orderId, guestId, coperto));

        public Task AddGuest(Order order, Guest guest) => _context.RunEndpoint(new AddOrderGuestEndpoint(order.Id, guest));

        public Task DeleteGuest(Order order, Guid guestId) => _context.RunEndpoint(new DeleteOrderGuestEndpoint(order.Id, guestId));

        public Task RenameOrderGuest(Guid orderId, Guid guestId, string name) =>
            _context.RunEndpoint(new RenameOrderGuestEndpoint(orderId, guestId, name));

        public Task MoveItemsToGuest(Guid orderId, Guid guestId, IReadOnlyList<Guid> itemIds) =>
            _context.RunEndpoint(new MoveItemsToGuestEndpoint(orderId, guestId, itemIds));

        public Task DeleteOrderCombo(Guid orderId, Guid comboId) => _context.RunEndpoint(new DeleteOrderComboEndpoint(orderId, comboId));

        public Task DeleteUnprintedItem(Guid orderId, Guid itemId) => _context.RunEndpoint(new DeleteUnprintedItemEndpoint(orderId, itemId));

        public Task CookCourse(Guid orderId, CourseNumber course) => _context.RunEndpoint(new CookCourseEndpoint(orderId, course));

        public Task CookProduct(Guid orderId, Guid itemId) => _context.RunEndpoint(new CookProductEndpoint(orderId, itemId));

        public Task ServeItem(Guid orderId, Guid itemId) => _context.RunEndpoint(new ServeEndpoint(orderId, itemId));

        public Task UnserveItem(Guid orderId, Guid itemId) => _context.RunEndpoint(new UnserveEndpoint(orderId, itemId));

        public Task SetOrderItemAmount(Guid orderId, Guid itemId, decimal amount) =>
            _context.RunEndpoint(new SetOrderItemAmountEndpoint(orderId, itemId, amount));

        public Task SetOrderComboAmount(Guid orderId, Guid comboId, int amount) =>
            _context.RunEndpoint(new SetOrderComboAmountEndpoint(orderId, comboId, amount));

        public Task SetOrderItemComment(Guid orderId, Guid itemId, string comment) =>
            _context.RunEndpoint(new SetOrderItemCommentEndpoint(orderId, itemId, comment));

        public Task DeleteOrderItemComment(Guid orderId, Guid itemId) =>
            _context.RunEndpoint(new DeleteOrderItemCommentEndpoint(orderId, itemId));

        public Task SetOrderItemCourse(Guid orderId, Guid itemId, CourseNumber course) =>
            _context.RunEndpoint(new SetOrderItemCourseEndpoint(orderId, itemId, course));

        public Task SetOrderItemSize(Guid orderId, Guid itemId, Guid sizeId) =>
            _context.RunEndpoint(new SetOrderItemSizeEndpoint(orderId, itemId, sizeId));

        public Task SetOrderItemModifiers(Guid orderId, Guid itemId, IReadOnlyList<OrderModifier> modifiers) =>
            _context.RunEndpoint(new SetOrderItemModifiersEndpoint(orderId, itemId, modifiers));

        public Task SetOpenPrice(Guid orderId, Guid itemId, decimal price) =>
            _context.RunEndpoint(new SetOpenPriceEndpoint(orderId, itemId, price));

        public Task SetMarkingCode(Guid orderId, Guid itemId, MarkingCodeInfo markingCodeInfo) =>
            _context.RunEndpoint(new SetMarkingCodeEndpoint(orderId, itemId, markingCodeInfo));

        public Task PrintNotPrintedItems(Guid orderId, List<Guid> itemIds) =>
            _context.RunEndpoint(new PrintNotPrintedItemsEndpoint(orderId, itemIds));

        public Task ChangeOrderType(Guid orderId, Guid orderTypeId) => _context.RunEndpoint(new ChangeOrderTypeEndpoint(orderId, orderTypeId));

        public Task ChangeWaiter(Guid orderId, Guid waiterId) => _context.RunEndpoint(new ChangeOrderWaiterEndpoint(orderId, waiterId));

        public Task PrintGuestBill(Guid orderId, Guid guestId) => _context.RunEndpoint(new PrintGuestBillEndpoint(orderId, guestId));

        public Task<IReadOnlyList<ComboCategory>> GetComboCategories(Guid orderId) =>
            _context.RunEndpoint(new GetComboCategoriesEndpoint(orderId));

        public Task MixOrderItems(Guid orderId, Guid itemId, Guid nextItemId) =>
            _context.RunEndpoint(new MixOrderItemsEndpoint(orderId, itemId, nextItemId));

        public Task<OrderSplitRequirement> GetOrderSplitRequirement(Guid orderId) =>
            _context.RunEndpoint(new GetOrderSplitRequirementEndpoint(orderId));

        public Task SplitOrder(Guid orderId) => _context.RunEndpoint(new SplitOrderApiEndpoint(orderId));

        public Task SplitOrderItem(Guid orderId, Guid itemId, IReadOnlyList<GuestSplit> splits) =>
            _context.RunEndpoint(new SplitOrderItemByGuestsEndpoint(orderId, itemId, splits));

        public Task RemovePrintedItems(Guid orderId, RemovePrintedItemsDto removal) =>
            _context.RunEndpoint(new RemovePrintedItemsEndpoint(orderId, removal));

        public Task<Order> MoveItemsToNewOrder(Guid orderId, IReadOnlyList<Guid> itemIds) =>
            _context.RunEndpoint(new MoveItemsToNewOrderEndpoint(orderId, itemIds));
    }
}
