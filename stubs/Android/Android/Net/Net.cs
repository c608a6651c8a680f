// Stand-in for the Android SDK (no Android here): android.net (connectivity, URIs). Its tiny types share this file.
namespace Android.Net;

/// <summary>The stand-in phone always has one network, id 100; a callback hears of it when it registers.</summary>
public class ConnectivityManager : Java.Lang.Object
{
    internal static ConnectivityManager Phone { get; } = new();

    /// <summary>
    /// The request is ignored and the callback hears of network 100 at once on the caller's thread,
    /// unlike Android, which matches the request and reports later on its own thread.
    /// </summary>
    public virtual void RegisterNetworkCallback(NetworkRequest request, NetworkCallback networkCallback)
        => networkCallback.OnAvailable(new Network(100));

    public class NetworkCallback : Java.Lang.Object
    {
        public virtual void OnAvailable(Network network)
        {
        }

        public virtual void OnLosing(Network network, int maxMsToLive)
        {
        }

        public virtual void OnLost(Network network)
        {
        }

        public virtual void OnUnavailable()
        {
        }
    }
}

public sealed class NetworkRequest : Java.Lang.Object
{
    private NetworkRequest()
    {
    }

    public sealed class Builder : Java.Lang.Object
    {
        public NetworkRequest Build() => new();
    }
}

public sealed class Network : Java.Lang.Object
{
    private readonly int _netId;

    internal Network(int netId) => _netId = netId;

    public override string ToString() => _netId.ToString(System.Globalization.CultureInfo.InvariantCulture);
}

public abstract class Uri : Java.Lang.Object
{
    public abstract string? Scheme { get; }

    public abstract string? Host { get; }

    public static Uri Parse(string uriString) => new StringUri(uriString);

    private sealed class StringUri(string text) : Uri
    {
        private readonly System.Uri? _parsed = System.Uri.TryCreate(text, UriKind.Absolute, out var uri) ? uri : null;

        public override string? Scheme => _parsed?.Scheme;

        public override string? Host => _parsed?.Host;

        public override string ToString() => text;
    }
}
