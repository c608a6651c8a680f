/*
 * Describes an order course by number and display name; equality and hashing compare only the
 * number, so two courses that differ just in name count as equal.
 */
using Waiter.Shared.Enums;
using Waiter.Shared.Resources;

namespace Waiter.Mobile.Core.UI.Pages.OrderPage;

public class Course
{
	/// <param name="name">Custom course name. Generated based on the number when empty.</param>
	public Course(CourseNumber number, string name)
	{
		Number = number;
		Name = string.IsNullOrWhiteSpace(name) ? GetDefaultCourseName(number) : name;
	}

	public CourseNumber Number { get; }
	public string Name { get; }

	private static string GetDefaultCourseName(CourseNumber number)
	{
		// The VIP course shows as "VIP"; any other shows its integer value, so a member with value
		// 2 gives "2".
		var numberString = number == CourseNumber.CourseVip ? "VIP" : ((int)number).ToString();
		return string.Format(Translate.Course, numberString);
	}

	public override bool Equals(object? obj)
		=> obj is Course other && other.Number == Number;

	public override int GetHashCode() => Number.GetHashCode();
}
