/*
 * Builds the list of courses a restaurant offers and decides which course an ordered product is
 * put in. The course list is built lazily from the course enum and the restaurant configuration,
 * with custom names applied. KitchenCoursesEnabled switches between using each product's own
 * default course and a fallback chosen from the restaurant's plugin version.
 */
using Waiter.Mobile.Core.UI.Pages.OrderPage.TableService.ViewModels;
using Waiter.Shared.Domain;
using Waiter.Shared.Domain.OrderAggregate;
using Waiter.Shared.Enums;

namespace Waiter.Mobile.Core.UI.Pages.OrderPage.TableService;

public class CourseHandler : ICourseHandler
{
	IReadOnlyList<Course> _courses;
	readonly RestaurantConfiguration _currentRestaurant;

	public CourseHandler(RestaurantConfiguration configuration) => _currentRestaurant = configuration;

	public bool KitchenCoursesEnabled { get; set; }

	/// <summary>
	/// Built on first read and cached, so later changes to the configuration's course settings are
	/// not picked up.
	/// </summary>
	public IReadOnlyList<Course> Courses => _courses ??= CreateCourses();

	IReadOnlyList<Course> CreateCourses()
	{
		return GetAvailableCourses(_currentRestaurant.MaxCourseNumber)
			.Select(CreateCourse)
			.ToList();
	}

	/// <summary>
	/// Relies on enum declaration order: TakeWhile stops at the first value that exceeds the
	/// maximum or equals Plugin, so no value declared after that point is included.
	/// </summary>
	private static IEnumerable<CourseNumber> GetAvailableCourses(int maxCourseNumber) =>
		Enum.GetValues<CourseNumber>().TakeWhile(course => (int) course <= maxCourseNumber && course != CourseNumber.Plugin);

	public Course CreateCourse(CourseNumber number)
	{
		var customName = _currentRestaurant.CustomCourseNames.GetValueOrDefault(number);

		return new Course(number, customName);
	}

	/// <summary>
	/// Plugin is returned only when kitchen courses are off and the plugin version meets the
	/// threshold; otherwise the fallback is First.
	/// </summary>
	public CourseNumber GetDefaultCourseForPlugin()
	{
		if (!KitchenCoursesEnabled && _currentRestaurant.PluginVersion >= new Version("7.7000.0"))
			return CourseNumber.Plugin;
		return CourseNumber.First;
	}

	public void SetCourse(OrderProduct orderProduct)
	{
		// A product whose default course is Plugin never has Plugin assigned directly here; it
		// goes through the plugin fallback instead.
		orderProduct.Course = KitchenCoursesEnabled && orderProduct.Product.DefaultCourse != CourseNumber.Plugin
			? orderProduct.Product.DefaultCourse
			: GetDefaultCourseForPlugin();
	}

	/// <summary>
	/// With kitchen courses off this is always true; otherwise it is true only while the item is
	/// still in the course SetCourse would assign.
	/// </summary>
	public bool CanIncreaseAmount(OrderProduct orderProduct) => !KitchenCoursesEnabled ||
	(orderProduct.Product.DefaultCourse != CourseNumber.Plugin
		? orderProduct.Course == orderProduct.Product.DefaultCourse
		: orderProduct.Course == GetDefaultCourseForPlugin());
}
