// Stand-in for the Arbus.Network HTTP endpoint library (not served here): one HTTP request with no typed response.
using System.Text;
using System.Text.Json;

namespace Arbus.Network;

/// <summary>
/// Describes one HTTP request: its method, its URL (absolute, or relative to the base address of
/// the <see cref="IHttpClientContext"/> that runs it) and, through overrides, its body and its
/// handling of failure statuses.
/// </summary>
public abstract class ApiEndpoint
{
    protected ApiEndpoint(HttpMethod method, string url)
    {
        Method = method;
        Url = url;
    }

    public HttpMethod Method { get; }

    public string Url { get; }

    /// <summary>
    /// Cancels the request when it is sent by a context.
    /// </summary>
    public CancellationToken CancellationToken { get; set; }

    /// <summary>
    /// The request body; none by default.
    /// </summary>
    public virtual HttpContent? CreateContent() => null;

    /// <summary>
    /// Called by the context for a status outside 2xx. By default it throws an
    /// <see cref="HttpRequestException"/> carrying the status code and the start of the body.
    /// </summary>
    public virtual async Task HandleNotSuccessStatusCode(HttpResponseMessage responseMessage)
    {
        var body = await responseMessage.Content.ReadAsStringAsync(CancellationToken).ConfigureAwait(false);
        if (body.Length > 500)
        {
            body = body[..500];
        }

        throw new HttpRequestException(
            $"{Method} {Url} answered {(int)responseMessage.StatusCode} {responseMessage.ReasonPhrase}: {body}",
            null,
            responseMessage.StatusCode);
    }

    /// <summary>
    /// A JSON body (application/json, UTF-8) written with <see cref="GlobalJsonSerializerOptions.Options"/>
    /// from the value's runtime type.
    /// </summary>
    protected static HttpContent ToJson(object? value)
    {
        var json = JsonSerializer.Serialize(value, value?.GetType() ?? typeof(object), GlobalJsonSerializerOptions.Options);
        return new StringContent(json, Encoding.UTF8, "application/json");
    }
}
