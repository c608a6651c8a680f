/*
 * Holds connection URIs and builds each one from an address and port, with spaces removed first.
 */
using System;
using System.Collections.Generic;

namespace Waiter.Shared.Domain;

public record ConnectQr(List<Uri> Uris)
{
    public static Uri CreateUri(string address, int port)
    {
        address = address.Replace(" ", string.Empty);
        return address.ToLowerInvariant().Contains("http")
            ? new Uri(address + ":" + port.ToString())
            : new Uri("http://" + address + ":" + port.ToString());
    }

    public override string ToString() => "ConnectQr { Uris = " + string.Join(", ", Uris) + " }";
}
