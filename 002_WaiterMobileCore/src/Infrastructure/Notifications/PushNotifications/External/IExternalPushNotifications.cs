using System;
using System.Threading.Tasks;
using Waiter.Shared.Domain.Users;

namespace Waiter.Mobile.Core.Infrastructure.Notifications.PushNotifications.External
{
    /// <summary>
    /// The phone's entry in the cloud push registry for a user of one restaurant.
    /// </summary>
    public interface IExternalPushNotifications
    {
        /// <summary>
        /// Starts the registration and returns at once; failures are only logged.
        /// </summary>
        void RegisterDevice(User user, Guid departmentId);

        /// <summary>
        /// Cancels a registration still in flight and removes the entry; failures are only logged.
        /// </summary>
        void RemoveDevice(User user, Guid departmentId);

        /// <summary>
        /// The device's push token; it may be empty while the push service has none yet.
        /// </summary>
        Task<string> GetFcmToken();
    }
}
