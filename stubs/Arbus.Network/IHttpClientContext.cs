// Stand-in for the Arbus.Network HTTP endpoint library (not served here): what runs endpoints.
namespace Arbus.Network;

/// <summary>
/// Sends endpoints over HTTP. A failure status goes through the endpoint's
/// <see cref="ApiEndpoint.HandleNotSuccessStatusCode"/>.
/// </summary>
public interface IHttpClientContext
{
    Task RunEndpoint(ApiEndpoint endpoint);

    Task<TResponse> RunEndpoint<TResponse>(ApiEndpoint<TResponse> endpoint);
}
