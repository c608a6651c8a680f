/*
 * Handles order operations in two ways. Item, guest and course edits are recorded: the adds and
 * deletes first change the Order or Guest object the page holds, then each edit is enqueued on a
 * single OrderChangesSaver built over the repository. Every other request goes straight to the
 * repository. The discount calls also copy the returned discounts into the order. The split
 * prompts ask the waiter through an alert before running the chosen callback.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Waiter.Mobile.Core.Application.OrderRepositoryManager.OrderChanges;
using Waiter.Mobile.Core.Infrastructure.Repositories;
using Waiter.Mobile.Core.UI.AlertDialog;
using Waiter.Shared.Domain;
using Waiter.Shared.Domain.MenuAggregate;
using Waiter.Shared.Domain.OrderAggregate;
using Waiter.Shared.Domain.Users;
using Waiter.Shared.Domain.OrderPaymentAggregate;
using Waiter.Shared.Enums;
using Waiter.Shared.Network.DTO;
using Waiter.Shared.Network.DTO.OrderCreation;
using Waiter.Shared.Resources;

namespace Waiter.Mobile.Core.Application.OrderRepositoryManager
{
    /// <summary>
    /// Queues the edits into one <see cref="OrderChangesSaver"/>; the other requests go to the
    /// repository at once.
    /// </summary>
    public class OrderService : IOrderService
    {
        private readonly IOrderRepository _repository;
        /// <summary>
        /// All edits made through this instance share this one saver and its queue.
        /// </summary>
        private readonly OrderChangesSaver _saver;

        public OrderService(IOrderRepository repository)
        {
            _repository = repository;
            // The saver gets the same repository that the direct requests use.
            _saver = new OrderChangesSaver(repository);
        }

        // The order held by the page changes with each queued edit, so the page's list, rebuilt
        // from it, keeps the edit before the server has it.
        public void AddProduct(Guid orderId, Guest guest, OrderProduct product)
        {
            guest.Items.Add(product);
            _saver.Enqueue(new AddProductItemChange(orderId, guest.Id, product));
        }

        /// <summary>
        /// Same pattern as AddProduct, but the change takes the whole Order instead of its id.
        /// </summary>
        public void AddCombo(Order order, Guest guest, OrderCombo combo)
        {
            guest.Items.Add(combo);
            _saver.Enqueue(new AddComboChange(order, guest.Id, combo));
        }

        public void AddOrderCoperto(Guid orderId, Guest guest, OrderCoperto coperto)
        {
            guest.Items.Add(coperto);
            _saver.Enqueue(new AddOrderCopertoChange(orderId, guest.Id, coperto));
        }

        /// <summary>
        /// Example: adding a guest with one item and then a product to it queues the guest with
        /// that one item, then an AddProductItemChange for the product.
        /// </summary>
        public void AddGuest(Order order, Guest guest)
        {
            order.Guests.Add(guest);
            // The guest as it is now: items added to it later are changes of their own.
            _saver.Enqueue(new AddOrderGuestChange(order, new Guest(guest.Id, guest.Name, guest.Items.ToList())));
        }

        public void DeleteGuest(Order order, Guest guest)
        {
            // List.Remove matches by Equals; when no guest matches, the list stays unchanged but
            // the delete is still queued.
            order.Guests.Remove(guest);
            _saver.Enqueue(new DeleteOrderGuestChange(order, guest.Id));
        }

        public void DeleteOrderCombo(Order order, Guid comboId)
        {
            // Removed from the page's order first, so its list drops the row at once.
            RemoveItem(order, comboId);
            _saver.Enqueue(new DeleteOrderComboChange(order, comboId));
        }

        public void DeleteUnprintedItem(Order order, Guid itemId)
        {
            RemoveItem(order, itemId);
            _saver.Enqueue(new DeleteUnprintedItemOrderChange(order, itemId));
        }

        /// <summary>
        /// Every guest is searched because only the item id is given. An id that no guest holds
        /// changes nothing, and every matching entry is removed.
        /// </summary>
        private static void RemoveItem(Order order, Guid itemId)
        {
            foreach (var guest in order.Guests)
                guest.Items.RemoveAll(x => x.Id == itemId);
        }

        /// <summary>
        /// From here on, edits only queue a change and leave the Order object as it is, unlike the
        /// adds and deletes above.
        /// </summary>
        public void CookCourse(Order order, CourseNumber course) => _saver.Enqueue(new CookCourseOrderChange(order, course));

        public void CookProduct(Order order, Guid itemId) => _saver.Enqueue(new CookProductOrderChange(order, itemId));

        public void MoveItemsToGuest(Order order, Guid guestId, IReadOnlyList<Guid> itemIds) =>
            _saver.Enqueue(new MoveItemsToGuestOrderChange(order, guestId, itemIds));

        public void RenameOrderGuest(Order order, Guid guestId, string name) =>
            _saver.Enqueue(new RenameOrderGuestChange(order, guestId, name));

        public void SaveOrderItemCourse(Order order, Guid itemId, CourseNumber course) =>
            _saver.Enqueue(new SetOrderItemCourseChange(order, itemId, course));

        public void SaveOrderItemAmount(Order order, Guid itemId, decimal amount) =>
            _saver.Enqueue(new SetOrderItemAmountChange(order, itemId, amount));

        public void SaveOrderComboAmount(Order order, Guid comboId, int amount) =>
            _saver.Enqueue(new SetOrderComboAmountChange(order, comboId, amount));

        /// <summary>
        /// An empty comment clears the item's comment.
        /// </summary>
        public void SaveOrderItemComment(Order order, Guid itemId, string? comment) =>
            _saver.Enqueue(string.IsNullOrEmpty(comment)
                ? new DeleteOrderItemCommentChange(order, itemId)
                : new SetOrderItemCommentChange(order, itemId, comment));

        public void ServeItem(Order order, Guid itemId) => _saver.Enqueue(new ServeOrderItemOrderChange(order, itemId));

        public void UnserveItem(Order order, Guid itemId) => _saver.Enqueue(new UnserveOrderItemOrderChange(order, itemId));

        public void SetOpenPrice(Order order, Guid itemId, decimal price) => _saver.Enqueue(new SetOpenPriceChange(order, itemId, price));

        public void SaveOrderItemSize(Order order, Guid itemId, ProductSize size) =>
            _saver.Enqueue(new SetOrderItemSizeChange(order, itemId, size));

        public void SaveOrderItemModifiers(Order order, Guid itemId, IReadOnlyList<OrderModifier> modifiers) =>
            _saver.Enqueue(new SetOrderItemModifiersOrderChange(order, itemId, modifiers));

        public void SetMarkingCode(Order order, Guid itemId, MarkingCodeInfo info) =>
            _saver.Enqueue(new SetOrderItemMarkingCodeChange(order, itemId, info));

        /// <summary>
        /// Unlike the edits, this goes straight to the repository without waiting for the queue.
        /// </summary>
        public Task RenameTab(Guid orderId, string name) => _repository.RenameTab(orderId, name);

        /// <summary>
        /// The direct requests below do not wait for the saver; await this first when a request
        /// needs the queued edits on the server.
        /// </summary>
        public Task Save() => _saver.FinishSavingChanges();

        /// <summary>
        /// The order comes from the repository, so edits still in the queue may not be in it yet.
        /// </summary>
        public Task<Order> GetOrder(Guid id) => _repository.GetOrder(id);

        public Task<Order> GetOrderByClientCard(string card) => _repository.GetOrderByClientCard(card);

        public Task<Order> CreateOrder(OrderDto dto) => _repository.CreateOrder(dto);

        public Task<Order> CreateAdditionalOrder(Guid tableId) => _repository.CreateAdditionalOrder(tableId);

        public Task DeleteOrder(Guid id) => _repository.DeleteOrder(id);

        public Task<IReadOnlyList<ComboCategory>> GetComboCategories(Guid orderId) => _repository.GetComboCategories(orderId);

        public Task PrintGuestBillForGuest(Guid orderId, Guid guestId) => _repository.PrintGuestBill(orderId, guestId);

        public Task PrintNotPrintedItems(Guid orderId, List<Guid> itemIds) => _repository.PrintNotPrintedItems(orderId, itemIds);

        /// <summary>
        /// Only the type's id goes to the repository, and below only the waiter's id.
        /// </summary>
        public Task ChangeOrderType(Order order, OrderType type) => _repository.ChangeOrderType(order.Id, type.Id);

        public Task ChangeWaiter(Order order, User waiter) => _repository.ChangeWaiter(order.Id, waiter.Id);

        public Task<OrderSplitRequirement> GetOrderSplitRequirement(Guid orderId) => _repository.GetOrderSplitRequirement(orderId);

        /// <summary>
        /// The waiter chooses: split the order by guests, or pay it whole.
        /// </summary>
        public async Task HandleOrderSplitAllowed(Func<Task> split, Func<Task> pay)
        {
            // The title and the positive button share the Split text; the negative button shows
            // the payment text.
            var choice = await Alert.Builder.SetTitle(Translate.Split)
                .AddPositiveButton(Translate.Split)
                .AddNegativeButton(Translate.payment)
                .Show().ConfigureAwait(false);
            // Every choice other than Positive runs pay, not only the negative button.
            await (choice == Alert.Choice.Positive ? split() : pay()).ConfigureAwait(false);
        }

        /// <summary>
        /// The order can only be paid split; the waiter may still step back.
        /// </summary>
        public async Task HandleOrderSplitRequired(Func<Task> split)
        {
            var choice = await Alert.Builder.SetTitle(Translate.Split)
                .AddPositiveButton(Translate.Split)
                .AddCancelButton()
                .Show().ConfigureAwait(false);
            // Cancel, or any other choice, returns without running anything.
            if (choice == Alert.Choice.Positive)
                await split().ConfigureAwait(false);
        }

        public Task SplitOrder(Guid orderId) => _repository.SplitOrder(orderId);

        // The order held by the page takes the discounts as the server has them after the change.
        public async Task AddDiscount(Order order, Guid discountId) =>
            SetDiscounts(order, await _repository.AddDiscount(order.Id, new OrderDiscountDto(discountId, null)).ConfigureAwait(false));

        /// <summary>
        /// Same as the overload above, but sends the given sum with the discount id instead of
        /// null.
        /// </summary>
        public async Task AddDiscount(Order order, Guid discountId, decimal sum) =>
            SetDiscounts(order, await _repository.AddDiscount(order.Id, new OrderDiscountDto(discountId, sum)).ConfigureAwait(false));

        public async Task DeleteDiscount(Order order, Guid discountId) =>
            SetDiscounts(order, await _repository.DeleteDiscount(order.Id, discountId).ConfigureAwait(false));

        /// <summary>
        /// Clears the discounts and then refills them, so the order ends up with exactly the list
        /// the server returned; an empty list removes every discount.
        /// </summary>
        private static void SetDiscounts(Order order, IReadOnlyList<OrderDiscount> discounts)
        {
            order.Discounts.Clear();
            order.Discounts.AddRange(discounts);
        }

        /// <summary>
        /// The plugin version is passed on unchanged with the order id.
        /// </summary>
        public Task<OrderCheckout> GetOrderCheckout(Guid orderId, Version pluginVersion) => _repository.GetOrderCheckout(orderId, pluginVersion);

        public Task PayOrder(Guid orderId, OrderPaymentDto payment) => _repository.PayOrder(orderId, payment);

        public Task MixOrderItems(Guid orderId, Guid itemId, Guid nextItemId) => _repository.MixOrderItems(orderId, itemId, nextItemId);

        public Task RemovePrintedItems(Guid orderId, RemovePrintedItemsDto removal) => _repository.RemovePrintedItems(orderId, removal);

        /// <summary>
        /// Returns the order the repository gives back; the Order object held by the page is not
        /// updated here.
        /// </summary>
        public Task<Order> MoveItemsToNewOrder(Guid orderId, IReadOnlyList<Guid> itemIds) => _repository.MoveItemsToNewOrder(orderId, itemIds);
    }
}
