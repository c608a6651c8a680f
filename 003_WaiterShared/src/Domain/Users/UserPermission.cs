/*
 * Actions a user may be granted, looked up by User.HasPermission.
 */
namespace Waiter.Shared.Domain.Users;

public enum UserPermission
{
    PrintBill,
    RemovePrintedItems,
    RemoveUnprintedItems,
    UpdateDiscountApplication
}
