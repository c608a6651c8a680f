using Waiter.Shared.Domain.Users;

namespace Waiter.Mobile.Core.Infrastructure.Notifications.PushNotifications.Local
{
    /// <summary>
    /// The plugin server's own notifications to the logged-in waiter.
    /// </summary>
    public interface ILocalPushNotifications
    {
        void RegisterDeviceIfSupports(User user, Version pluginVersion);

        void RemoveDevice();
    }
}
