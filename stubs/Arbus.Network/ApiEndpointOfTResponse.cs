// Stand-in for the Arbus.Network HTTP endpoint library (not served here): one HTTP request whose response body is read as TResponse.
using System.Text.Json;

namespace Arbus.Network;

/// <summary>
/// An endpoint whose successful response carries a JSON body of type <typeparamref name="TResponse"/>.
/// </summary>
public abstract class ApiEndpoint<TResponse> : ApiEndpoint
{
    protected ApiEndpoint(HttpMethod method, string url)
        : base(method, url)
    {
    }

    /// <summary>
    /// Reads the JSON body with <see cref="GlobalJsonSerializerOptions.Options"/>; an empty body
    /// or a JSON null throws, as callers expect a value.
    /// </summary>
    public virtual async Task<TResponse> ReadResponse(HttpResponseMessage responseMessage)
    {
        var body = await responseMessage.Content.ReadAsStringAsync(CancellationToken).ConfigureAwait(false);
        var response = string.IsNullOrWhiteSpace(body)
            ? default
            : JsonSerializer.Deserialize<TResponse>(body, GlobalJsonSerializerOptions.Options);

        return response ?? throw new JsonException($"{Method} {Url} answered with no {typeof(TResponse).Name}.");
    }
}
