/*
 * Describes an HTTP DELETE to the device registry address for the device stored under the given
 * Guid and the user's id, joined by an underscore in the path.
 */
using Waiter.Shared.Domain.Users;
using System.Net.Http;
using System;
using Arbus.Network;

namespace Waiter.Mobile.Core.Infrastructure.Network
{
    public class DeleteDeviceEndpoint : ApiEndpoint
    {
        private const string _waiterApiDevice = "{0}/api/v1/users/{1}_{2}/device";

        public DeleteDeviceEndpoint(User user, Guid restaurantId) 
            : base(HttpMethod.Delete, string.Format(_waiterApiDevice, DeviceRegistrySettings.Address, restaurantId, user.Id))
        {
        }
    }
}
