using Waiter.Shared.Domain;
using Waiter.Shared.Domain.Users;
using System.Net.Http;
using System;
using Arbus.Network;

namespace Waiter.Mobile.Core.Infrastructure.Network
{
    /// <summary>
    /// Registers the device's push token for a user within one restaurant, replacing any token
    /// registered before. The resource is the one DeleteDeviceEndpoint deletes.
    /// </summary>
    public class PutDeviceEndpoint : ApiEndpoint
    {
        private const string _waiterApiDevice = "{0}/api/v1/users/{1}_{2}/device";

        private readonly string _fcmToken;
        private readonly FcmPlatform _platform;

        public PutDeviceEndpoint(User user, Guid departmentId, string fcmToken, FcmPlatform platform)
            : base(HttpMethod.Put, string.Format(_waiterApiDevice, DeviceRegistrySettings.Address, departmentId, user.Id))
        {
            _fcmToken = fcmToken;
            _platform = platform;
        }

        /// <summary>
        /// The platform goes as its number, as the registry stores it.
        /// </summary>
        public override HttpContent CreateContent() => ToJson(new { fcmToken = _fcmToken, platform = _platform });
    }
}
