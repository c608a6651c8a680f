/*
 * The fast-food order page's view model, built on the shared order view model: it keeps one hidden
 * section and an action mode, both bound to this instance, and answers every section question with
 * that one section and the whole item list. Elements are rebuilt from all guests' items, reusing
 * rows already shown. Renaming opens a name sheet, which calls RenameTab; that asks the order
 * service to rename and then reloads the order.
 */
using MvvmCross.Commands;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Waiter.Mobile.Core.Application;
using Waiter.Mobile.Core.Application.MenuRepositoryManager;
using Waiter.Mobile.Core.Application.OrderRepositoryManager;
using Waiter.Mobile.Core.UI.Pages.OrderPage.FastFood.FastFoodOrderItems;
using Waiter.Mobile.Core.UI.Pages.OrderPage.FastFood.FastFoodPageElements.ActionMode;
using Waiter.Mobile.Core.UI.Pages.OrderPage.FastFood.FastFoodSections;
using Waiter.Mobile.Core.UI.Pages.OrderPage.OrderItems;
using Waiter.Mobile.Core.UI.Pages.OrderPage.OrderSections;
using Waiter.Mobile.Core.UI.Pages.OrderPage.TableService;
using Waiter.Mobile.Core.UI.Pages.OrderPage.ViewModels;
using Waiter.Shared.Domain.OrderAggregate;

namespace Waiter.Mobile.Core.UI.Pages.OrderPage.FastFood.ViewModels
{
    /// <summary>
    /// Shared logic for fast-food orders: one section that is not shown, so Elements holds only
    /// the items, all of the order's single guest.
    /// </summary>
    public abstract class FastFoodOrderViewModel<T> : OrderViewModel<T>, IFastFoodOrderViewModel
    {
        private readonly FastFoodOrderActionMode _actionMode;
        private readonly ObservableFastFoodSection _section;
        /// <summary>
        /// Created on first use and then reused, so bindings see the same command.
        /// </summary>
        private MvxAsyncCommand _renameTabCommand;

        protected FastFoodOrderViewModel(
            ICourseHandler courseHandler,
            ILoginSession loginSession,
            IMenuService menuService,
            IOrderService orderService)
            : base(courseHandler, loginSession, menuService, orderService)
        {
            // Both take this instance, so they are created in the constructor; a field initializer
            // cannot refer to this.
            _actionMode = new FastFoodOrderActionMode(this);
            _section = new ObservableFastFoodSection(this);
        }

        public override FastFoodOrderActionMode ActionMode => _actionMode;

        public override IVisibleObservableSection SelectedSection => _section;

        /// <summary>
        /// With one section, the order is empty exactly when the item list is.
        /// </summary>
        public override bool IsOrderEmpty => Items.Count == 0;

        public override IReadOnlyList<Course> Courses => CourseHandler.Courses;

        /// <summary>
        /// No guests to count: the order page's toolbar binds it and the fast-food page hides it.
        /// </summary>
        public string Subtitle => string.Empty;

        /// <summary>
        /// Passes this view model as the sheet's parameter; OrderNameViewModel prefills from Title
        /// and calls RenameTab back.
        /// </summary>
        public MvxAsyncCommand RenameTabCommand =>
            _renameTabCommand ??= new MvxAsyncCommand(() => NavigationService.Navigate<OrderNameViewModel, IFastFoodOrderViewModel>(this));

        /// <summary>
        /// The server names the tab, making a plain fast-food order a tab of that name; the page then
        /// shows the order the server holds.
        /// </summary>
        public async Task RenameTab(string name)
        {
            // If the rename throws, the reload is skipped and the exception reaches the caller,
            // which is the name sheet.
            await OrderService.RenameTab(Order.Id, name).ConfigureAwait(false);
            await UpdateOrder().ConfigureAwait(false);
        }

        /// <summary>
        /// Items of every guest are flattened in guest order; anything that is neither product nor
        /// combo maps to null and OfType drops it.
        /// </summary>
        public override IReadOnlyCollection<ICollectionElement> GenerateElements() =>
            Order.Guests.SelectMany(x => x.Items).Select(GetElement).OfType<ICollectionElement>().ToList();

        /// <summary>
        /// Rows already shown are kept for their items, so their selection survives a rebuild.
        /// </summary>
        private IObservableItem GetElement(OrderItem item)
        {
            // Matched by Id against the current rows; a product row is reused only for a product
            // and a combo row only for a combo, otherwise a new row is built.
            var row = Items.FirstOrDefault(x => x.Id == item.Id);
            switch (item)
            {
                case OrderProduct product when row is ObservableOrderProduct observableProduct:
                    observableProduct.Update(product);
                    return observableProduct;
                case OrderProduct product:
                    return CreateItem(product);
                case OrderCombo combo when row is ObservableOrderCombo observableCombo:
                    observableCombo.Update(combo);
                    return observableCombo;
                case OrderCombo combo:
                    return CreateItem(combo);
                default:
                    return null;
            }
        }

        public override bool HasSameCourse(OrderProduct orderProduct) => CourseHandler.CanIncreaseAmount(orderProduct);

        public override void SetCourseForNewProduct(OrderProduct productInOrder) => CourseHandler.SetCourse(productInOrder);

        /// <summary>
        /// The only section is never deleted.
        /// </summary>
        public override void DefineActiveSectionAfterDeletingSection(int deletedGuestIndex)
        {
        }

        /// <summary>
        /// Removes the row only from the displayed list; a single section needs no other
        /// bookkeeping.
        /// </summary>
        public override void RemoveItemFromCollection(IObservableItem item) => Elements.Remove(item);

        public override ObservableFastFoodOrderProduct CreateItem(OrderProduct orderProduct) => new(this, orderProduct);

        public override ObservableFastFoodOrderCombo CreateItem(OrderCombo orderCombo) => new(this, orderCombo);

        /// <summary>
        /// The section argument is ignored: with one section, containing a dish means being in
        /// Items.
        /// </summary>
        public override bool SectionContainsDish(IObservableSection section, IObservableItem item) => Items.Contains(item);

        public override bool SectionContainsDish(IObservableItem item) => Items.Contains(item);

        public override IReadOnlyList<IObservableItem> ItemsForSection(IObservableSection section) => Items;

        /// <summary>
        /// Every item belongs to the one section, even one not in the list.
        /// </summary>
        public override IObservableSection SectionWithDish(IObservableItem item) => _section;
    }
}
