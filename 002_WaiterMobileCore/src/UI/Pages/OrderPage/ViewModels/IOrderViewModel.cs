/*
 * Defines what the order page's view model offers to the view and to other components. It exposes
 * the order and the services the page relies on: navigation, orders, menu and the login session.
 * It also exposes the observable menu, search, action mode, items and sections the view binds to,
 * plus commands for element clicks, leaving the order, opening actions, payment and toggling
 * served items. Its methods select, move, remove and print items, manage guest sections and
 * courses, and save or reload the order while showing alerts on failure. Through the progress-bar
 * and title interfaces it inherits, callers can also wrap work in a visible progress state and
 * read a page title.
 */
using System.Collections.Generic;
using System;
using System.Threading.Tasks;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using Waiter.Mobile.Core.Application;
using Waiter.Mobile.Core.Application.MenuRepositoryManager;
using Waiter.Mobile.Core.Application.OrderRepositoryManager;
using static Waiter.Mobile.Core.UI.AlertDialog.Alert;
using Waiter.Mobile.Core.UI.Pages.OrderPage.OrderContent;
using Waiter.Mobile.Core.UI.Pages.OrderPage.OrderItems;
using Waiter.Mobile.Core.UI.Pages.OrderPage.OrderSections;
using Waiter.Mobile.Core.UI.Pages.OrderPage.PageElements.ActionMode;
using Waiter.Mobile.Core.UI.Pages.OrderPage.PageElements.Menu;
using Waiter.Mobile.Core.UI.Pages.OrderPage.PageElements.Search;
using Waiter.Mobile.Core.UI.Pages.OrderPage.TableService.TableServiceOrderSections;
using Waiter.Mobile.Core.UI.SeedWork.ViewModels;
using Waiter.Shared.Domain;
using Waiter.Shared.Domain.MenuAggregate;
using Waiter.Shared.Domain.OrderAggregate;

namespace Waiter.Mobile.Core.UI.Pages.OrderPage.ViewModels;

public interface IOrderViewModel : IProgressBarViewModel, ITitleViewModel
{
    public Order Order { get; }
    public Order SafeOrder { get; }
    public IMvxNavigationService NavigationService { get; }
    public IOrderService OrderService { get; }
    public IObservableMenu Menu { get; }
    public ObservableSearch Search { get; }
    public IMenuService MenuService { get; }
    public IObservableActionMode ActionMode { get; }
    public IReadOnlyList<IObservableItem> Items { get; }
    public IReadOnlyList<ObservableGuestSection> GuestSections { get; }
    public IReadOnlyList<IVisibleObservableSection> VisibleSections { get; }
    public IReadOnlyList<IObservableSection> AllSections { get; }
    /// <summary>
    /// Unlike the read-only item and section lists, this collection has a setter, so the whole
    /// bound collection can be replaced.
    /// </summary>
    public OrderItemsObservableCollection Elements { get; set; }
    public MvxAsyncCommand<ICollectionElement> ElementClickCommand { get; }
    public MvxAsyncCommand<ICollectionElement> ElementLongClickCommand { get; }
    public MvxAsyncCommand ExitFromOrderCommand { get; }
    public MvxAsyncCommand OpenActionsCommand { get; }
    public MvxAsyncCommand StartPaymentCommand { get; }
    public IMvxCommand ShowHideServedItemsCommand { get; }
    /// <summary>
    /// A settable callback, so the view can supply the scrolling behaviour and the view model can
    /// ask for a scroll to an element without a reference to the view.
    /// </summary>
    public Action<ICollectionElement> ScrollToElement { get; set; }
    public ILoginSession LoginSession { get; }

    public bool GuestBillPrinted { get; }
    public Section TableSection { get; }
    public ItemSourcePreferences ItemSourcePreferences { get; }
    public bool GuestLinkedIconVisibility { get; }
    public bool PageInitialized { get; set; }
    public IReadOnlyList<Course> Courses { get; }
    public bool IsOrderInitialized { get; }
    public IVisibleObservableSection SelectedSection { get; }
    public string PaymentButtonTitle { get; }
    public bool IsNewItemViewVisible { get; }
    public bool IsServedItemsVisible { get; }
    public bool NeedPrintItemsOnExit { get; }


    void AddElementToEnd(ICollectionElement element);
    bool IsUniqueMarkingCode(string markingCode);
    /// <summary>
    /// Overloaded at the other SectionContainsDish: this one checks a given section, the other
    /// takes only the item.
    /// </summary>
    bool SectionContainsDish(IObservableSection section, IObservableItem orderItemBase);
    Task TryReloadOrder();
    /// <summary>
    /// Returns the Choice type nested in Alert, brought in by the static using directive, so
    /// callers can branch on the user's answer.
    /// </summary>
    Task<Choice> HideProgressShowAlert(Exception e);
    Task SaveOrderWithProgress();
    Task<Choice> HideProgressShowNotSavedAlert(Exception e);
    bool HasSameCourse(OrderProduct orderProduct);
    void SetCourseForNewProduct(OrderProduct productInOrder);
    Task PrintGuestBillForGuest(Guid guestId);
    Task PrintNotPrintedItemsWithOrderTypeIfRequired(IReadOnlyList<IObservableItem> items);
    Task MoveItems(IReadOnlyList<IObservableItem> orderItems);
    void DeselectAllItems();
    IReadOnlyList<IObservableItem> ItemsForSection(IObservableSection section);
    void DeselectSections();
    void RemoveItemFromCollection(IObservableItem orderItem);
    Task RemoveItems(IReadOnlyList<IObservableItem> items);
    bool SectionContainsDish(IObservableItem orderItemBase);
    ObservableOrderProduct GetItemForProduct(Product product);
    IObservableSection SectionWithDish(IObservableItem orderItem);
    Task RemovePrintedItemsIfAllowed(IReadOnlyList<IObservableItem> items);
    /// <summary>
    /// The caller passes in the guest's item count along with the guest section.
    /// </summary>
    void DeleteGuestFromCollection(ObservableGuestSection observableGuest, int guestItemsCount);
    Task ShowCommentsAreNotAllowed(Section section);
    void StartOrderTakingIfNeeded();
    /// <summary>
    /// The two overloads wrap a domain OrderProduct or OrderCombo in its observable counterpart.
    /// </summary>
    ObservableOrderProduct CreateItem(OrderProduct orderProduct);
    ObservableOrderCombo CreateItem(OrderCombo orderCombo);
}
