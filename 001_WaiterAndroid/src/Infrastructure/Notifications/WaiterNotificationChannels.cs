/*
 * Holds the channel ids under which NotificationChannels registers each channel.
 */
namespace WaiterAndroid.Infrastructure.Notifications
{
    public class WaiterNotificationChannels
    {
        public const string InApp = "inappchannel";

        public const string External = "externalchannel";

        public const string OutOfStockList = "stoplistchannel";
    }
}
