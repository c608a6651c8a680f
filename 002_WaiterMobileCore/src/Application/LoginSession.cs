/*
 * Keeps the session's values in settable properties; the permission check asks the stored user.
 */
using Waiter.Mobile.Core.Domain;
using Waiter.Shared.Domain;
using Waiter.Shared.Domain.Users;

namespace Waiter.Mobile.Core.Application;

/// <summary>
/// Filled at login from the plugin server.
/// </summary>
public class LoginSession : ILoginSession
{
    /// <summary>
    /// Starts null despite its non-nullable type, and UserHasPermission dereferences it, so it must
    /// be set before any permission check.
    /// </summary>
    public User User { get; set; } = null!;

    public RestaurantConfiguration Configuration { get; set; } = null!;

    public IReadOnlyList<Section> Sections { get; set; } = [];

    public CopertoSettings Coperto { get; set; } = null!;

    public OrderGrouping Grouping { get; set; }

    public IReadOnlyList<DeletionReason>? DeletionReasons { get; set; }

    public bool UserHasPermission(UserPermission permission) => User.HasPermission(permission);
}
