/*
 * Fetches the active waiters from the plugin server, one request per call; nothing is cached or
 * filtered here.
 */
using Waiter.Mobile.Core.Infrastructure.Network.Plugin;
using Waiter.Mobile.Core.Infrastructure.Network.Plugin.Endpoints;
using Waiter.Shared.Domain.Users;

namespace Waiter.Mobile.Core.Infrastructure.Repositories;

public class UserRepository(IPluginHttpContext pluginHttpContext) : IUserRepository
{
    public Task<IReadOnlyList<User>> GetActiveWaiters() => pluginHttpContext.RunEndpoint(new GetActiveWaitersEndpoint());
}
