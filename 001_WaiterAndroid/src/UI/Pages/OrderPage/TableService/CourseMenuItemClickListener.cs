using Android.Views;

namespace WaiterAndroid.UI.Pages.OrderPage.TableService;

/// <summary>
/// Runs the course's choice when its entry of the courses menu is chosen.
/// </summary>
public class CourseMenuItemClickListener(Action onClick) : Java.Lang.Object, IMenuItemOnMenuItemClickListener
{
    public bool OnMenuItemClick(IMenuItem item)
    {
        onClick();
        return true;
    }
}
