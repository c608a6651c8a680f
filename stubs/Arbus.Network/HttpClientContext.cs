// Stand-in for the Arbus.Network HTTP endpoint library (not served here): runs endpoints over an HttpClient.
namespace Arbus.Network;

/// <summary>
/// Runs endpoints over one <see cref="HttpClient"/>. A relative endpoint URL is joined to the base
/// address (asked for on every request, so it may change, e.g. after connecting to another
/// server); an absolute http(s) URL is used as it is.
/// </summary>
public class HttpClientContext : IHttpClientContext
{
    private readonly HttpClient _httpClient;
    private readonly Func<Uri?> _baseAddress;

    public HttpClientContext(HttpClient httpClient, Uri? baseAddress = null)
        : this(httpClient, () => baseAddress)
    {
    }

    public HttpClientContext(HttpClient httpClient, Func<Uri?> baseAddress)
    {
        _httpClient = httpClient;
        _baseAddress = baseAddress;
    }

    public async Task RunEndpoint(ApiEndpoint endpoint)
    {
        using var response = await Send(endpoint).ConfigureAwait(false);
    }

    public async Task<TResponse> RunEndpoint<TResponse>(ApiEndpoint<TResponse> endpoint)
    {
        using var response = await Send(endpoint).ConfigureAwait(false);
        return await endpoint.ReadResponse(response).ConfigureAwait(false);
    }

    /// <summary>
    /// Builds the request; a subclass may add headers here.
    /// </summary>
    protected virtual HttpRequestMessage CreateRequest(ApiEndpoint endpoint)
    {
        return new HttpRequestMessage(endpoint.Method, GetRequestUri(endpoint))
        {
            Content = endpoint.CreateContent()
        };
    }

    /// <summary>
    /// "api/x" and "/api/x" both land under the base address, even one with a path.
    /// </summary>
    protected Uri GetRequestUri(ApiEndpoint endpoint)
    {
        if (Uri.TryCreate(endpoint.Url, UriKind.Absolute, out var absolute)
            && (absolute.Scheme == Uri.UriSchemeHttp || absolute.Scheme == Uri.UriSchemeHttps))
        {
            return absolute;
        }

        var baseAddress = _baseAddress() ?? _httpClient.BaseAddress
            ?? throw new InvalidOperationException($"No base address for the relative URL '{endpoint.Url}'.");
        var root = baseAddress.AbsoluteUri.EndsWith('/') ? baseAddress : new Uri(baseAddress.AbsoluteUri + "/");
        return new Uri(root, endpoint.Url.TrimStart('/'));
    }

    private async Task<HttpResponseMessage> Send(ApiEndpoint endpoint)
    {
        using var request = CreateRequest(endpoint);
        var response = await _httpClient.SendAsync(request, endpoint.CancellationToken).ConfigureAwait(false);
        if (!response.IsSuccessStatusCode)
        {
            try
            {
                await endpoint.HandleNotSuccessStatusCode(response).ConfigureAwait(false);
            }
            catch
            {
                response.Dispose();
                throw;
            }
        }

        return response;
    }
}
