namespace Waiter.Shared.Enums;

/// <summary>
/// Courses in serving order; Plugin, the course the POS plugin chooses itself, stays last.
/// </summary>
public enum CourseNumber
{
    CourseVip = 0,
    First = 1,
    Second = 2,
    Third = 3,
    Fourth = 4,
    Plugin = 100
}
