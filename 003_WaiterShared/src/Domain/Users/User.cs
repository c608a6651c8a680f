/*
 * A user; HasPermission is true only for listed permissions, and none are listed by default.
 */
namespace Waiter.Shared.Domain.Users;

public record User(Guid Id, string Name)
{
    public IReadOnlyList<UserPermission> Permissions { get; init; } = [];

    public bool HasPermission(UserPermission permission) => Permissions.Contains(permission);
}
