using System;

namespace Waiter.Mobile.Core.Infrastructure.Network
{
    /// <summary>
    /// Where the cloud device registry that takes the phone's push token lives. The environment
    /// variable WAITER_DEVICE_REGISTRY overrides the default address; it is read on every use.
    /// </summary>
    public static class DeviceRegistrySettings
    {
        private const string AddressVariable = "WAITER_DEVICE_REGISTRY";
        private const string DefaultAddress = "https://device-registry.example";

        /// <summary>
        /// The registry's base address, without a trailing slash.
        /// </summary>
        public static string Address
        {
            get
            {
                var address = Environment.GetEnvironmentVariable(AddressVariable);
                return string.IsNullOrWhiteSpace(address) ? DefaultAddress : address.Trim().TrimEnd('/');
            }
        }
    }
}
