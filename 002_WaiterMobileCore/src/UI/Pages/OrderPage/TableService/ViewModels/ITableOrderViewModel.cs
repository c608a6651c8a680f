/*
 * Table-service order view model that extends the shared order view model with a subtitle. It adds
 * switchable grouping, adding guests, a course handler, course sections and a coperto section. It
 * also mixes and splits single items: the synchronous IsMixAvailable and IsOrderItemSplitAllowed
 * checks pair with the asynchronous MixOrderItems and SplitOrderItem.
 */
using MvvmCross.Commands;
using System.Collections.Generic;
using System.Threading.Tasks;
using Waiter.Mobile.Core.Domain;
using Waiter.Mobile.Core.UI.Pages.OrderPage.OrderItems;
using Waiter.Mobile.Core.UI.Pages.OrderPage.OrderSections;
using Waiter.Mobile.Core.UI.Pages.OrderPage.TableService.TableServiceOrderItems;
using Waiter.Mobile.Core.UI.Pages.OrderPage.TableService.TableServiceOrderSections;
using Waiter.Mobile.Core.UI.Pages.OrderPage.ViewModels;
using Waiter.Mobile.Core.UI.SeedWork.ViewModels;

namespace Waiter.Mobile.Core.UI.Pages.OrderPage.TableService.ViewModels
{
    public interface ITableOrderViewModel : IOrderViewModel, ISubtitleViewModel
    {
        MvxAsyncCommand SwitchGroupingCommand { get; }
        OrderGrouping Grouping { get; }
        MvxAsyncCommand AddGuestCommand { get; }
        ICourseHandler CourseHandler { get; }
        IReadOnlyList<ObservableCourseSection> CourseSections { get; }
        ObservableCopertoSection CopertoSection { get; }

        Task MixOrderItems(ObservableTableOrderProduct orderItem);
        bool IsMixAvailable(IObservableItem orderItem);
        bool IsOrderItemSplitAllowed(IObservableItem orderItem);
        Task SplitOrderItem(ObservableTableOrderProduct productOrderItem);
        /// <summary>
        /// Places an item into a given section synchronously, unlike the task-returning AddItem
        /// overloads on sections.
        /// </summary>
        void AddItemToSection(ObservableSection section, IObservableItem item);
    }
}
