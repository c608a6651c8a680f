using Waiter.Shared.Domain;

namespace Waiter.Mobile.Core.Application.OrganizationConnectionRepository;

/// <summary>
/// The phone's connection to a terminal's plugin server: made once from a scanned QR code and
/// kept across app starts.
/// </summary>
public interface IOrganizationConnectionService
{
    /// <summary>
    /// Whether a terminal is connected, now or in an earlier run.
    /// </summary>
    bool IsConnected { get; }

    /// <summary>
    /// The connected plugin server's address; throws when no terminal is connected.
    /// </summary>
    Uri GetUri();

    /// <summary>
    /// Connects to the first address of the QR code whose plugin server answers, and keeps it.
    /// </summary>
    Task Connect(ConnectQr qr);
}
