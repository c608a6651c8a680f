/*
 * Wraps one order product for the order screen. Every getter reads the wrapped OrderProduct on
 * each access, so they all follow it when Update swaps in a new one. Each edit (amount, size and
 * modifiers, open price, comment, serve state, marking code) follows the same three steps. It
 * first writes the domain object, then sends the same change through the view model's order
 * service keyed by Id, then raises property changes so bindings redraw. Pages pushed through the
 * navigation service get callbacks such as SaveModifiers or OnMarkingCodeScanned, which finish the
 * edit when they report back.
 */
using MvvmCross.Commands;
using Waiter.Mobile.Core.Application.Services;
using Waiter.Mobile.Core.Infrastructure.Analytics;
using Waiter.Mobile.Core.UI.Pages.ModifiersPage;
using Waiter.Mobile.Core.UI.Pages.OrderPage.ViewModels;
using Waiter.Mobile.Core.UI.SeedWork.ViewModels;
using Waiter.Shared.Domain.Food.OutOfStock;
using Waiter.Shared.Domain.OrderAggregate;
using Waiter.Shared.Enums;

namespace Waiter.Mobile.Core.UI.Pages.OrderPage.OrderItems;

/// <summary>
/// A dish of the order with its size, modifiers, comment and marking code.
/// </summary>
public abstract class ObservableOrderProduct(IOrderViewModel viewModel, OrderProduct orderProduct)
    : ObservableOrderItem(viewModel)
{
    /// <summary>
    /// The setter is private, so only Update replaces the product; every other member reads through
    /// this property.
    /// </summary>
    public OrderProduct OrderProduct { get; private set; } = orderProduct;

    protected override OrderItem Item => OrderProduct;

    protected override CourseNumber CourseNumber => OrderProduct.Course;

    public override bool Deleted => OrderProduct.Deleted;

    public override string Name => OrderProduct.Product.Name;

    public override decimal Amount => OrderProduct.Amount;

    public override OrderItemStatusInternal Status
    {
        get => OrderProduct.Status;
        set
        {
            // Only the local object changes here; ServeOrUnserve tells the server itself, so code
            // that sets Status directly does not save it.
            OrderProduct.Status = value;
            RaisePropertyChanged(nameof(Status));
        }
    }

    public override DateTime? PrintTime => OrderProduct.PrintTime;

    public override string Comment => OrderProduct.Comment;

    /// <summary>
    /// The chosen size, then the modifiers.
    /// </summary>
    public override string Modifiers => string.Join(", ", OrderProduct.Modifiers.Where(x => !x.Deleted)
        .Select(x => x.Amount > 1 ? $"{x.Product.Name} x{x.Amount}" : x.Product.Name)
        .Prepend(OrderProduct.Size?.Name).OfType<string>());

    public override bool IsMix => OrderProduct.IsMix;

    /// <summary>
    /// An unmarked product never asks for a code. A marked one reports ScanRequired while
    /// MarkingCode is null or "", and Scanned once any code is stored.
    /// </summary>
    public override MarkingCodeState MarkingCodeState => !OrderProduct.Product.IsMarked
        ? MarkingCodeState.NotMarked
        : string.IsNullOrEmpty(OrderProduct.MarkingCode) ? MarkingCodeState.ScanRequired : MarkingCodeState.Scanned;

    /// <summary>
    /// The match is by the menu product's id, so every row of the same dish gives the same answer.
    /// </summary>
    public override bool IsInOutOfStockList(OutOfStockList outOfStockList) => outOfStockList.Contains(OrderProduct.Product.Id);

    public override void SetCookingStarted()
    {
        // The start time is stamped from the device's local clock before the base handling runs.
        OrderProduct.CookingStartTime = DateTime.Now;
        base.SetCookingStarted();
    }

    public void Update(OrderProduct orderProduct)
    {
        // Replacing the whole object is why every binding is refreshed rather than a chosen few.
        OrderProduct = orderProduct;
        RaiseAllPropertiesChanged();
    }

    protected abstract ObservableOrderProduct Copy();

    public override async Task Repeat()
    {
        AppAnalytics.TrackEvent("item_repeated");
        // The copy goes into whichever section SectionWithDish returns for this row, and the await
        // lasts until AddItem finishes.
        await ViewModel.SectionWithDish(this).AddItem(Copy()).ConfigureAwait(false);
    }

    public override void SaveAmount(decimal amount)
    {
        // Writing locally first lets RaiseItemAndSectionChanged redraw this row and its section
        // with the new amount at once.
        OrderProduct.Amount = amount;
        ViewModel.OrderService.SaveOrderItemAmount(ViewModel.Order, Id, amount);
        RaiseItemAndSectionChanged();
    }

    /// <summary>
    /// The command is enabled only for a printed row that is not deleted, so unprinted or deleted
    /// dishes can't be served.
    /// </summary>
    public MvxCommand ServeCommand => new(ServeOrUnserve, () => IsPrinted && !Deleted);

    /// <summary>
    /// A product with sizes or modifiers in the menu opens them while it is not printed.
    /// </summary>
    protected override Task OnTap()
    {
        var menu = ViewModel.MenuService.Menu;
        var product = OrderProduct.Product;
        // && binds tighter than ||. A printed dish never opens the page, and an unprinted one
        // opens it only if the menu has at least one size, group modifier or simple modifier for
        // it.
        if (IsPrinted || !menu.GetSizes(product).Any() && !menu.GetGroupModifiers(product).Any() && !menu.GetSimpleModifiers(product).Any())
            return Task.CompletedTask;
        // After the page returns, SaveModifiers reads the size and modifiers back from
        // OrderProduct and sends them.
        return ViewModel.NavigationService.Navigate<ModifiersViewModel, ModifiersViewModel.Parameter>(new(OrderProduct, SaveModifiers));
    }

    private Task SaveModifiers()
    {
        // The size is sent only when one is set; the modifier list is always sent, even if it is
        // empty.
        if (OrderProduct.Size != null)
            ViewModel.OrderService.SaveOrderItemSize(ViewModel.Order, Id, OrderProduct.Size);
        ViewModel.OrderService.SaveOrderItemModifiers(ViewModel.Order, Id, OrderProduct.Modifiers);
        RaiseItemAndSectionChanged();
        return Task.CompletedTask;
    }

    /// <summary>
    /// Where the table's section forbids comments, the waiter sees a notice instead of the comment
    /// page.
    /// </summary>
    public override Task EditComment() => ViewModel.TableSection.CommentsEnabled
        ? ViewModel.NavigationService.Navigate<OrderItemCommentViewModel, IObservableItem>(this)
        : ViewModel.ShowCommentsAreNotAllowed(ViewModel.TableSection);

    /// <summary>
    /// Only products that allow an open price open the price page; any other tap does nothing.
    /// </summary>
    public override Task AdjustOpenPrice() => OrderProduct.Product.CanSetOpenPrice
        ? ViewModel.NavigationService.Navigate<OpenPriceViewModel, ObservableOrderProduct>(this)
        : Task.CompletedTask;

    public void SetOpenPrice(decimal price)
    {
        // This follows the same local, then service, then redraw order as SaveAmount, so section
        // totals pick up the new price.
        OrderProduct.OpenPrice = price;
        ViewModel.OrderService.SetOpenPrice(ViewModel.Order, Id, price);
        RaiseItemAndSectionChanged();
    }

    /// <summary>
    /// A served product goes back to ready; any other printed one is served.
    /// </summary>
    private void ServeOrUnserve()
    {
        // Example: a Served dish goes back to Ready with ServeTime cleared and UnserveItem sent. A
        // Ready or Cooking dish becomes Served, stamped now, and ServeItem is sent.
        if (Status == OrderItemStatusInternal.Served)
        {
            Status = OrderItemStatusInternal.Ready;
            OrderProduct.ServeTime = null;
            ViewModel.OrderService.UnserveItem(ViewModel.Order, Id);
            AppAnalytics.TrackEvent("item_unserved");
        }
        else
        {
            Status = OrderItemStatusInternal.Served;
            OrderProduct.ServeTime = DateTime.Now;
            ViewModel.OrderService.ServeItem(ViewModel.Order, Id);
            AppAnalytics.TrackEvent("item_served");
        }

        RaisePropertyChanged(nameof(Status));
    }

    /// <summary>
    /// The camera page is given OnMarkingCodeScanned as its result callback.
    /// </summary>
    public override Task ScanMarkingCode() =>
        ViewModel.NavigationService.Navigate<ScanMarkingCodeCameraViewModel, ViewModelResultParameter<string>>(new(OnMarkingCodeScanned));

    /// <summary>
    /// The handler shows what goes wrong, so nothing reaches the camera page's callback.
    /// </summary>
    private async void OnMarkingCodeScanned(string markingCode) =>
        await new MarkingCodeValidatorHandler(ViewModel.LoginSession, ViewModel.NavigationService, ViewModel.Order, OrderProduct.Product)
            .Handle(markingCode, SaveMarkingCode).ConfigureAwait(false);

    private Task SaveMarkingCode(MarkingCodeInfo markingCodeInfo)
    {
        // Storing the code is what turns MarkingCodeState into Scanned, so only that property is
        // raised.
        OrderProduct.MarkingCode = markingCodeInfo.Code;
        ViewModel.OrderService.SetMarkingCode(ViewModel.Order, Id, markingCodeInfo);
        return RaisePropertyChanged(nameof(MarkingCodeState));
    }

    public override void SaveComment(string comment)
    {
        // This is saved locally and then on the server, and only Comment is redrawn, since it
        // changes no totals.
        OrderProduct.Comment = comment;
        ViewModel.OrderService.SaveOrderItemComment(ViewModel.Order, Id, comment);
        RaisePropertyChanged(nameof(Comment));
    }
}
