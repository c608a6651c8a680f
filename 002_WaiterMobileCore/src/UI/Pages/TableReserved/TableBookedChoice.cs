/*
 * The choices offered for a booked table: create an order or start the booking.
 */
namespace Waiter.Mobile.Core.UI.Pages.TableReserved;

public enum TableBookedChoice
{
    CreateOrder,
    StartBooking
}
