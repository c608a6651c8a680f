// Stand-in for the restaurant POS plugin server (not available here): a waiter of the seed with the PIN that logs them in.
namespace PluginServer;

/// <summary>
/// Permissions are the numbers of Waiter.Shared.Domain.Users.UserPermission.
/// </summary>
public sealed record SeedWaiter(Guid Id, string Name, string Pin, IReadOnlyList<int> Permissions);
