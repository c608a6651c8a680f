// Stand-in for the Arbus.Network HTTP endpoint library (not served here): the JSON options shared by every request and response.
using System.Text.Json;

namespace Arbus.Network;

/// <summary>
/// One set of JSON options for the whole app: web defaults (camelCase names, case-insensitive
/// reading, numbers may come as strings). Enums stay numbers, as System.Text.Json writes them by
/// default.
/// </summary>
public static class GlobalJsonSerializerOptions
{
    public static JsonSerializerOptions Options { get; } = new(JsonSerializerDefaults.Web);
}
