using Waiter.Shared.Domain.Users;
using System.Net.Http;
using System;
using Arbus.Network;

namespace Waiter.Mobile.Core.Infrastructure.Network
{
    /// <summary>
    /// Deletes the device entry for a user within one restaurant.
    /// </summary>
    public class DeleteDeviceEndpoint : ApiEndpoint
    {
        private const string _waiterApiDevice = "https://device-registry.example/api/v1/users/{0}_{1}/device";

        public DeleteDeviceEndpoint(User user, Guid restaurantId) 
            : base(HttpMethod.Delete, string.Format(_waiterApiDevice, restaurantId, user.Id))
        {
        }
    }
}
