namespace Waiter.Shared.Network.DTO.MobileNotifications
{
    /// <summary>
    ///     Broadcast notification message.
    /// </summary>
    /// <param name="Title">Message title.</param>
    /// <param name="Content">Message content.</param>
    /// <param name="Language">Message language.</param>
    public record BroadcastMessageNotificationDto(string Title, string Content, string Language)
        : MobileNotificationBaseDto;
}
