// Stand-in for Maui Essentials as the phone has it (the served net10.0 build only throws): settings kept in a JSON file.
using System.Text.Json;
using System.Text.Json.Nodes;

namespace Microsoft.Maui.Storage;

/// <summary>
/// Reads the file on every Get and rewrites it on every Set, so a change of WAITER_DATA_DIR takes
/// effect at once. A missing or unreadable file, key or value gives the default.
/// </summary>
internal sealed class FilePreferences : IPreferences
{
    private readonly Lock _lock = new();

    public T Get<T>(string key, T defaultValue)
    {
        lock (_lock)
        {
            try
            {
                var node = Load()[key];
                return node is null ? defaultValue : node.Deserialize<T>() ?? defaultValue;
            }
            catch (Exception e) when (e is JsonException or InvalidOperationException or NotSupportedException)
            {
                return defaultValue;
            }
        }
    }

    public void Set<T>(string key, T value)
    {
        lock (_lock)
        {
            var values = Load();
            values[key] = JsonSerializer.SerializeToNode(value);

            var path = FilePath();
            Directory.CreateDirectory(Path.GetDirectoryName(path)!);
            var temporary = path + ".tmp";
            File.WriteAllText(temporary, values.ToJsonString());
            File.Move(temporary, path, overwrite: true);
        }
    }

    private static JsonObject Load()
    {
        var path = FilePath();
        if (!File.Exists(path))
        {
            return new JsonObject();
        }

        try
        {
            return JsonNode.Parse(File.ReadAllText(path)) as JsonObject ?? new JsonObject();
        }
        catch (JsonException)
        {
            return new JsonObject();
        }
    }

    private static string FilePath()
    {
        var folder = Environment.GetEnvironmentVariable("WAITER_DATA_DIR");
        if (string.IsNullOrEmpty(folder))
        {
            folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Waiter");
        }

        return Path.Combine(folder, "preferences.json");
    }
}
