namespace Waiter.Shared.Network.SignalR;

/// <summary>
/// Configuration for hints SignalR hub connections.
/// </summary>
public class HintsHubConfiguration
{
    /// <summary>
    /// The name of the hints hub.
    /// </summary>
    public const string HubName = "HintsHub";

    /// <summary>
    /// Event names must match exactly on server and client.
    /// </summary>
    public static class Events
    {
        public const string HintsUpdated = "HintsUpdated";
    }
}
