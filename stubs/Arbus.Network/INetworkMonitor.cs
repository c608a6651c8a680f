// Stand-in for the Arbus.Network HTTP endpoint library (not served here): what the phone's network monitor reports.
namespace Arbus.Network;

/// <summary>
/// Whether the phone has a network, and a notice when that changes.
/// </summary>
public interface INetworkMonitor
{
    event EventHandler<bool>? NetworkAvailabilityChanged;

    bool IsNetworkAvailable { get; }
}
