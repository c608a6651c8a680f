// Stand-in for the restaurant POS plugin server (not available here): the JSON options of the wire (web defaults, enums as numbers).
using System.Text;
using System.Text.Json;

namespace PluginServer;

public static class PluginJson
{
    public static JsonSerializerOptions Options { get; } = Apply(new JsonSerializerOptions(JsonSerializerDefaults.Web));

    /// <summary>
    /// Web defaults (camelCase, case-insensitive), and "$type" is read wherever it stands in an object.
    /// </summary>
    public static JsonSerializerOptions Apply(JsonSerializerOptions options)
    {
        options.AllowOutOfOrderMetadataProperties = true;
        return options;
    }

    /// <summary>
    /// Writes the value as its declared type T (so "$type" discriminators of Order and OrderItem are written) at
    /// once, which lets callers serialize while they hold the state's lock.
    /// </summary>
    public static IResult Ok<T>(T value) =>
        Results.Content(JsonSerializer.Serialize(value, Options), "application/json", Encoding.UTF8);
}
