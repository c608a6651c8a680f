/*
 * Represents one course of a table order as a list section and lets the user start cooking the
 * items in that course. The section's items are not stored here: every query goes through the view
 * model's ItemsForSection. Adding a product, coperto or combo follows the same steps: place it in
 * this section in the view model, record it in the order service under the order's first guest,
 * tag it with the course, then refresh all bound properties. Two sections are equal when they hold
 * the same course.
 */
using Microsoft.Extensions.Logging;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Waiter.Mobile.Core.UI.Pages.OrderPage.OrderItems;
using Waiter.Shared.Enums;
using Waiter.Shared.Resources;
using System;
using System.Linq;
using System.Threading.Tasks;
using Waiter.Mobile.Core.UI.Pages.OrderPage.OrderSections;
using Waiter.Mobile.Core.UI.Pages.OrderPage.TableService.ViewModels;

namespace Waiter.Mobile.Core.UI.Pages.OrderPage.TableService.TableServiceOrderSections;

public class ObservableCourseSection : ObservableSection, IVisibleObservableSection
{
    private Course _course;
    private ITableOrderViewModel _viewModel;
    private readonly Microsoft.Extensions.Logging.ILogger<ObservableCourseSection> _logger;
    private MvxAsyncCommand _startCookingCommand;

    public ObservableCourseSection(Course course, ITableOrderViewModel viewModel) : base(viewModel)
    {
        _course = course;
        _viewModel = viewModel;
        _logger = Infrastructure.Logging.LogHost.GetLogger<ObservableCourseSection>();
    }

    public Course Course => _course;
    public override string Name => _course.Name;
    /// <summary>
    /// Every course section reports Guid.Empty, so sections cannot be told apart by Id; equality
    /// goes through Course instead.
    /// </summary>
    public override Guid Id => Guid.Empty;
    /// <summary>
    /// Recomputed from the view model on each read; StartCooking raises all property changes
    /// afterwards so bindings re-read this and the button hides once no item is still waiting.
    /// </summary>
    public bool IsStartCookingVisible => _viewModel
        .ItemsForSection(this)
        .Any(x => x.Status == OrderItemStatusInternal.WaitingCooking);
    /// <summary>
    /// Built lazily on first access and then reused, so bindings always get the same command
    /// instance.
    /// </summary>
    public MvxAsyncCommand StartCookingCommand => _startCookingCommand ??= new MvxAsyncCommand(StartCooking);
    public string StartCookingText => Translate.StartCooking;

    /// <summary>
    /// Local items are flagged before the order service is told to cook the course by its number,
    /// and the refresh comes last so the UI reflects both.
    /// </summary>
    public Task StartCooking()
    {
        _logger.LogInformation("Start course {Number} cooking.", Course.Number);

        foreach (IObservableItem item in _viewModel
                     .ItemsForSection(this)
                     .Where(x => x.Status == OrderItemStatusInternal.WaitingCooking))
        {
            item.SetCookingStarted();
        }

        _viewModel.OrderService.CookCourse(Order, Course.Number);
        return RaiseAllPropertiesChanged();
    }

    public override Task AddItem(ObservableOrderProduct item)
    {
        _viewModel.AddItemToSection(this, item);
        // Requires the order to have at least one guest, since new items always go to Guests[0].
        _viewModel.OrderService.AddProduct(Order.Id, Order.Guests[0], item.OrderProduct);
        item.SetCourse(Course);

        // The section is refreshed only after the open price has been adjusted, whether that task
        // succeeds or fails; a failure is passed on.
        return item.AdjustOpenPrice().ContinueWith(x => Task.WhenAll(x, RaiseAllPropertiesChanged())).Unwrap();
    }

    public override Task AddItem(ObservableOrderCoperto item)
    {
        _viewModel.AddItemToSection(this, item);
        _viewModel.OrderService.AddOrderCoperto(Order.Id, Order.Guests[0], item.OrderCoperto);
        item.SetCourse(Course);

        return RaiseAllPropertiesChanged();
    }

    public override Task AddItem(ObservableOrderCombo item)
    {
        _viewModel.AddItemToSection(this, item);
        _viewModel.OrderService.AddCombo(Order, Order.Guests[0], item.OrderCombo);
        item.SetCourse(Course);

        return RaiseAllPropertiesChanged();
    }
		
    /// <summary>
    /// Hashes the course so that the hash agrees with Equals, which compares courses.
    /// </summary>
    public override int GetHashCode() => 
        _course.GetHashCode();

    public override bool Equals(object obj) => 
        obj is ObservableCourseSection other && other.Course == Course;
}
