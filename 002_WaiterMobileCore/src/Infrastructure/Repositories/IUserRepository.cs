using Waiter.Shared.Domain.Users;

namespace Waiter.Mobile.Core.Infrastructure.Repositories;

/// <summary>
/// The restaurant's staff as the plugin server knows them.
/// </summary>
public interface IUserRepository
{
    Task<IReadOnlyList<User>> GetActiveWaiters();
}
