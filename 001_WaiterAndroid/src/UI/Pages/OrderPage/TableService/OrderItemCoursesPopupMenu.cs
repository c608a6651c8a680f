using Android.Views;
using Waiter.Mobile.Core.UI.Pages.OrderPage;
using Waiter.Mobile.Core.UI.Pages.OrderPage.OrderItems;

namespace WaiterAndroid.UI.Pages.OrderPage.TableService;

/// <summary>
/// The courses of an order line: the line's own course has the icon, a choice moves the line to that course. The line
/// is read at click time, so a recycled row acts on the line it shows now.
/// </summary>
public class OrderItemCoursesPopupMenu(Func<IObservableItem> orderItem) : CoursesPopupMenu
{
    public override void OnClick(View v)
    {
        if (orderItem().IsCourseMenuAvailable)
            CreatePopupMenu(v, orderItem().Courses).Show();
    }

    protected override IMenuItemOnMenuItemClickListener GetOnClickListener(Course course)
        => new CourseMenuItemClickListener(() => orderItem().SetCourse(course));

    protected override bool HasIcon(Course course) => course.Equals(orderItem().Course);
}
