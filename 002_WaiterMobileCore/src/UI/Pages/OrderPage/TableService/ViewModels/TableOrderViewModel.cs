/*
 * Shared table-service behaviour for order view models, generic over how the order is supplied.
 * Elements is one flat list in which each section is followed by its items, so membership,
 * insertion points and neighbours are all found by position. Guests are added directly or through
 * a coperto page that adds the guest only inside its callback. One visible section is kept
 * selected, and grouping toggles between guests and courses. Split and mix run through services
 * and are followed by an order reload.
 */
using Microsoft.Extensions.Logging;
using MvvmCross.Commands;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Waiter.Mobile.Core.Application;
using Waiter.Mobile.Core.Application.MenuRepositoryManager;
using Waiter.Mobile.Core.Application.OrderRepositoryManager;
using Waiter.Mobile.Core.Domain;
using Waiter.Mobile.Core.Infrastructure.Analytics;
using Waiter.Mobile.Core.Infrastructure.Logging;
using Waiter.Mobile.Core.UI.AlertDialog;
using Waiter.Mobile.Core.UI.Pages.InOrderCopertoPage;
using Waiter.Mobile.Core.UI.Pages.OrderItemSplitPage;
using Waiter.Mobile.Core.UI.Pages.OrderPage.OrderItems;
using Waiter.Mobile.Core.UI.Pages.OrderPage.OrderSections;
using Waiter.Mobile.Core.UI.Pages.OrderPage.TableService.TableServiceOrderItems;
using Waiter.Mobile.Core.UI.Pages.OrderPage.TableService.TableServiceOrderSections;
using Waiter.Mobile.Core.UI.Pages.OrderPage.TableService.TableServicePageElements;
using Waiter.Mobile.Core.UI.Pages.OrderPage.TableService.TableServicePageElements.ActionMode;
using Waiter.Mobile.Core.UI.Pages.OrderPage.ViewModels;
using Waiter.Shared.Domain.MenuAggregate;
using Waiter.Shared.Domain.OrderAggregate;
using Waiter.Shared.Enums;
using Resources = Waiter.Shared.Resources;

namespace Waiter.Mobile.Core.UI.Pages.OrderPage.TableService.ViewModels
{
    public abstract class TableOrderViewModel<T> : OrderViewModel<T>, ITableOrderViewModel
    {
        private MvxAsyncCommand _addGuestCommand;
        private MvxAsyncCommand _switchGroupingCommand;
        private readonly ITableOrderActionMode _tableOrderActionMode;       

        /// <summary>
        /// Created on first access and cached; CanAddGuest disables it once the guest bill is
        /// printed or while the order is not initialized.
        /// </summary>
        public MvxAsyncCommand AddGuestCommand =>
            _addGuestCommand ?? (_addGuestCommand = new MvxAsyncCommand(AddGuestCommandHandler, CanAddGuest));

        public MvxAsyncCommand SwitchGroupingCommand =>
            _switchGroupingCommand ?? (_switchGroupingCommand = new MvxAsyncCommand(SwitchGrouping));

        /// <summary>
        /// The session grouping counts only when kitchen courses are enabled; otherwise the order
        /// is always grouped by guests.
        /// </summary>
        public OrderGrouping Grouping =>
            CourseHandler.KitchenCoursesEnabled ? LoginSession.Grouping : OrderGrouping.ByGuests;

        /// <summary>
        /// Order is read only after initialization; before that the subtitle is empty.
        /// </summary>
        public string Subtitle => IsOrderInitialized ? $"{Resources.Translate.guests} {Order.EstimatedGuestsCount}" : string.Empty;
        public override IReadOnlyList<Course> Courses => CourseHandler.Courses;
        public override IVisibleObservableSection SelectedSection => VisibleSections.FirstOrDefault(x => x.IsSelected);
        /// <summary>
        /// Null when there is no coperto section; SingleOrDefault throws if there are two or more.
        /// </summary>
        public ObservableCopertoSection CopertoSection => Elements.OfType<ObservableCopertoSection>().SingleOrDefault();

        /// <summary>
        /// A single guest with no items still counts as empty, as in a fresh order holding only its
        /// first guest.
        /// </summary>
        public override bool IsOrderEmpty => GuestSections.Count <= 1 && Items.Count == 0;        
        public override ITableOrderActionMode ActionMode => _tableOrderActionMode;

        public TableOrderViewModel(
            ICourseHandler courseHandler,
            ILoginSession loginSession,
            IMenuService menuService,
            IOrderService orderService)
            : base(courseHandler, loginSession, menuService, orderService)
        {            
            _tableOrderActionMode = new TableOrderActionMode(this);
        }

        /// <summary>
        /// A section's items are the run of IObservableItem elements right after it, ending at the
        /// next non-item element. E.g. [G1, a, b, G2, c] gives [a, b] for G1. A section not in
        /// Elements gets IndexOf -1, so the run is taken from the start of the list.
        /// </summary>
        public override IReadOnlyList<IObservableItem> ItemsForSection(IObservableSection section) =>
          Elements.Skip(Elements.IndexOf(section) + 1)
              .TakeWhile(x => x is IObservableItem)
              .Cast<IObservableItem>()
              .ToList();

        /// <summary>
        /// After the rebuild, selection is forced only when the guest bill is not printed and no
        /// visible section is selected; then the first visible section is chosen.
        /// </summary>
        protected override void InitializeElements()
        {
            base.InitializeElements();

            if (GuestBillPrinted)
            {
                return;
            }

            if(HasActiveSection())
            {
                return;
            }

            SelectFirstSection();
        }

        public override IReadOnlyCollection<ICollectionElement> GenerateElements() =>
            ElementsFactory.GetElements(this);

        /// <summary>
        /// After a guest is deleted, an existing selection is kept; otherwise the nearest earlier
        /// guest section is selected, and failing that the first visible section.
        /// </summary>
        public override void DefineActiveSectionAfterDeletingSection(int deletedGuestIndex)
        {
            if (HasActiveSection() || TryMakeActivePreviousSection(deletedGuestIndex))
            {
                return;
            }
            SelectFirstSection();
        }

        private bool HasActiveSection() => VisibleSections.Any(x => x.IsSelected);

        private bool TryMakeActivePreviousSection(int deletedGuestIndex)
        {
            // Walks backwards from the slot before the deleted one. For an index of 5 it checks 4,
            // 3 … 0, and item elements are passed over because the cast yields null.
            for (var i = deletedGuestIndex - 1; i >= 0; i--)
            {
                var previousSection = Elements.ElementAtOrDefault(i) as ObservableGuestSection;
                if (previousSection != null)
                {
                    previousSection.IsSelected = true;
                    return true;
                }
            }

            return false;
        }

        private void SelectFirstSection()
        {
            DeselectSections();

            // Expects at least one visible section; with none, indexing [0] throws.
            VisibleSections[0].IsSelected = true;
        }

        public override bool SectionContainsDish(IObservableSection section, IObservableItem orderItemBase) =>
            ItemsForSection(section).Contains(orderItemBase);

        public bool IsOrderItemSplitAllowed(IObservableItem orderItem)
        {
            // Only table products can be split, and the product decides using the current number
            // of guest sections.
            return orderItem is ObservableTableOrderProduct item && item.IsSplitAllowed(GuestSections.Count);
        }

        public Task AddGuestCommandHandler()
        {
            Logger.LogInformation("Toolbar - AddGuest");
            return AddGuest();
        }

        public async Task AddGuest()
        {
            // The next guest is named from the last existing guest, so with no guests nothing is
            // added.
            if (!GuestSections.Any())
            {
                return;
            }

            var newGuest = GetNextGuest();
            // With coperto enabled, the guest is added later by the coperto page callback.
            // Otherwise it is added now and the view, if it set ScrollToElement, scrolls to it.
            if (LoginSession.Coperto.Enabled)
            {
                await AddCopertoGuest(newGuest)
                    .ConfigureAwait(false);
            }
            else
            {
                AddGuest(newGuest);
                ScrollToElement?.Invoke(newGuest);
            }
        }

        public Task AddCopertoGuest(ObservableGuestSection newGuest)
        {
            var parameter = new InOrderCopertoViewModel.Parameter(null, newGuest.Name,
                coperto =>
                {   
                    // Runs only if the coperto page invokes the callback: the chosen coperto gets
                    // a fresh OrderCoperto Id, the guest is added, then the coperto becomes its
                    // first item.
                    var observableCoperto = new ObservableOrderCoperto(this, new OrderCoperto(Guid.NewGuid(), coperto));
                    AddGuest(newGuest);
                    newGuest.AddItem(observableCoperto);
                }, TableSection);
            return NavigationService.Navigate<InOrderCopertoViewModel, InOrderCopertoViewModel.Parameter>(parameter);
        }

        public void AddGuest(ObservableGuestSection observableGuest)
        {
            // The new guest arrives with IsSelected already true, so the old selection is cleared
            // before it is appended.
            DeselectSections();
            Elements.Add(observableGuest);

            foreach (var observableGuestSection in GuestSections)
            {
                observableGuestSection.RaiseAllPropertiesChanged();
            }

            OrderService.AddGuest(Order, observableGuest.DomainGuest);

            AppAnalytics.TrackEvent("guest_added", "menu_opened", Menu.IsVisible);
        }

        public void AddItemToSection(ObservableSection section, IObservableItem item)
        {
            // Inserts right after the section's last item: a section at index 3 with 2 items gives
            // position 3 + 2 + 1 = 6.
            var sectionChildren = ItemsForSection(section).Count;
            var itemPosition = Elements.IndexOf(section) + sectionChildren + 1;
            AddElement(item, itemPosition);
        }

        public Task SwitchGrouping()
        {   
            // The session value is flipped directly, but analytics and the log use the effective
            // Grouping, which stays ByGuests while kitchen courses are disabled.
            LoginSession.Grouping = LoginSession.Grouping == OrderGrouping.ByGuests
                                        ? OrderGrouping.ByCourses
                                        : OrderGrouping.ByGuests;
            if (Grouping == OrderGrouping.ByGuests)
            {
                AppAnalytics.TrackEvent("order_grouped_by_guests");
            }
            else if (Grouping == OrderGrouping.ByCourses)
            {
                AppAnalytics.TrackEvent("order_grouped_by_course");
            }
            Logger.LogInformation("Switch grouping to {Grouping}", Grouping);
            // Elements are rebuilt on a worker thread, and the Grouping change is raised once that
            // finishes, whether or not the rebuild succeeded; a failure is passed on.
            return Task.Run(InitializeElements)
                .ContinueWith(x => Task.WhenAll(x, RaisePropertyChanged("Grouping"))).Unwrap();
        }

        private bool CanAddGuest() => !GuestBillPrinted && IsOrderInitialized;        

        public async Task SplitOrderItem(ObservableTableOrderProduct productOrderItem)
        {
            // The order is updated under progress before navigating, so the split page gets the
            // current Order; OnSplitStarted receives the split task.
            await DoWithProgress(UpdateOrder)
                .ConfigureAwait(false);

            var parameter = new OrderItemSplitViewModel.Parameter(productOrderItem.OrderProduct, Order, OnSplitStarted);
            await NavigationService.Navigate<OrderItemSplitViewModel, OrderItemSplitViewModel.Parameter>(parameter)
                .ConfigureAwait(false);
        }

        public async Task MixOrderItems(ObservableTableOrderProduct productItem)
        {
            // The partner is the entry right after productItem in Items; if productItem is the
            // last item, ElementAt throws before the try block.
            var elements = Items.ToList();
            var index = elements.IndexOf(productItem) + 1;
            var consecutiveItem = elements.ElementAt(index);
            try
            {
                ShowProgress();
                await SaveOrderWithProgress().ConfigureAwait(false);
                await OrderService.MixOrderItems(Order.Id, productItem.Id, consecutiveItem.Id).ConfigureAwait(false);
                
                // After the mix call the product is found again by Id among the current Items,
                // marked IsMix, and its OrderProduct change is raised before the full reload.
                productItem = Items.OfType<ObservableTableOrderProduct>().First(x => x.Id == productItem.Id);
                productItem.OrderProduct.IsMix = true;
                await productItem.RaisePropertyChanged(nameof(productItem.OrderProduct)).ConfigureAwait(false);
                
                await TryReloadOrder().ConfigureAwait(false);
                HideProgress();
                AppAnalytics.TrackEvent("item_mixxed");
            }
            catch (Exception e)
            {
                // A failure in saving, mixing or reloading hides the progress and shows an alert
                // built from the exception.
                await HideProgressShowAlert(e).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// async void, so callers cannot await it; every error from the split task or the reload is
        /// caught here, logged and shown as an alert.
        /// </summary>
        public async void OnSplitStarted(Task splitting)
        {
            try
            {
                await splitting.ConfigureAwait(false);
                await TryReloadOrder().ConfigureAwait(false);
            }
            catch (Exception e)
            {
                Logger.LogError(e, nameof(OnSplitStarted));
                await Alert.Builder
                    .FromException(e)
                    .Show()
                    .ConfigureAwait(false);
            }
        }

        public bool IsMixAvailable(IObservableItem orderItem)
        {
            // Needs a waiting, not yet mixed table product whose next element is also a waiting
            // table product. The last element, or one followed by a section, gives false. A null
            // OrderProduct makes the IsMix check false.
            if (orderItem is ObservableTableOrderProduct item && item.Status == OrderItemStatusInternal.WAITING && item.OrderProduct?.IsMix == false)
            {
                var index = Elements.IndexOf(orderItem);
                if (Elements.Count == index + 1)
                {
                    return false;
                }
                item = Elements[index + 1] as ObservableTableOrderProduct;
                return item != null && item.Status == OrderItemStatusInternal.WAITING;
            }

            return false;
        }

        public override void SetCourseForNewProduct(OrderProduct productInOrder) => CourseHandler.SetCourse(productInOrder);

        public override bool HasSameCourse(OrderProduct orderProduct) => CourseHandler.CanIncreaseAmount(orderProduct);

        public override void RemoveItemFromCollection(IObservableItem orderItem)
        {
            // An element that is not in the list throws instead of being ignored.
            if(!Elements.Remove(orderItem))
            {
                throw new Exception();
            }
        }

        public override bool SectionContainsDish(IObservableItem orderItemBase) =>
            SelectedSection != null && SectionContainsDish(SelectedSection, orderItemBase);

        public override IObservableSection SectionWithDish(IObservableItem orderItemBase) =>
            AllSections.First(x => SectionContainsDish(x, orderItemBase));

        public override ObservableTableOrderCombo CreateItem(OrderCombo orderCombo) => new ObservableTableOrderCombo(this, orderCombo);

        public override ObservableTableOrderProduct CreateItem(OrderProduct orderProduct) => new ObservableTableOrderProduct(this, orderProduct);

        private ObservableGuestSection GetNextGuest()
        {
            return new ObservableGuestSection(
                new Guest(Guid.NewGuid(), GetNextGuestName(), new List<OrderItem>()), this) 
            { IsSelected = true };
        }

        private string GetNextGuestName()
        {
            // The digits of the last guest's name are joined and incremented, so "Guest 3" gives 4
            // and "G1 table 2" gives 13. No digits, or too many for an int, make TryParse fail,
            // and the guest count plus one is used instead.
            var lastGuest = GuestSections[GuestSections.Count - 1];
            int nextGuestNumber;
            if (int.TryParse(
                new string(lastGuest.Name.ToCharArray().Where(char.IsDigit).ToArray()),
                out nextGuestNumber))
            {
                nextGuestNumber++;
            }
            else
            {
                nextGuestNumber = GuestSections.Count + 1;
            }
            return $"{Resources.Translate.guest} {nextGuestNumber}";
        }
    }
}
