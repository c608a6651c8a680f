namespace Waiter.Mobile.Core.Domain;

/// <summary>
/// How the order page groups its items.
/// </summary>
public enum OrderGrouping
{
    ByGuests,
    ByCourses
}
