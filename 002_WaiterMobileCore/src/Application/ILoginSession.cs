using Waiter.Mobile.Core.Domain;
using Waiter.Shared.Domain;
using Waiter.Shared.Domain.Users;

namespace Waiter.Mobile.Core.Application;

/// <summary>
/// What the app knows of the logged-in waiter and the restaurant.
/// </summary>
public interface ILoginSession
{
    User User { get; }

    RestaurantConfiguration Configuration { get; }

    IReadOnlyList<Section> Sections { get; }

    CopertoSettings Coperto { get; }

    OrderGrouping Grouping { get; set; }

    /// <summary>
    /// The restaurant's reasons for removing printed items, loaded when first needed.
    /// </summary>
    IReadOnlyList<DeletionReason>? DeletionReasons { get; set; }

    bool UserHasPermission(UserPermission permission);
}
