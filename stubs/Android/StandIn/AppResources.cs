// Stand-in for the Android SDK (no Android here): the stand-in's own plumbing: the app's resources. Ids and names
// come from the app's generated Resource class (const ints, nested Id, Layout, Color...), found by reflection in the
// booted Application's assembly; layout and menu XML and the values files are that assembly's embedded resources
// named Resources/<kind>/<name>.xml.
using System.Globalization;
using System.Reflection;
using System.Xml.Linq;
using Android.Content.Res;

namespace Android.StandIn;

/// <summary>
/// Looks resources up through maps that are built lazily, under a lock, once per booted
/// Application's assembly and rebuilt when that assembly changes; while no Application is booted,
/// every lookup gives null. The nested classes Attribute, Dimension and Boolean become the kinds
/// attr, dimen and bool, and every other class name is lower-cased. Dots in names are read as
/// underscores. Where two names share an id, the first one found names it. Color follows "@"
/// references and doubles 3- or 4-digit hex, so "#F80" becomes 0xFFFF8800, and a 6-digit value is
/// made opaque.
/// </summary>
internal static class AppResources
{
    private static readonly Dictionary<string, string> KindOfClass = new()
    {
        ["Attribute"] = "attr",
        ["Dimension"] = "dimen",
        ["Boolean"] = "bool",
    };

    private static readonly object Lock = new();
    private static Assembly? _loadedFor;
    private static Dictionary<int, (string Kind, string Name)> _byId = new();
    private static Dictionary<(string Kind, string Name), int> _byName = new();
    private static Dictionary<(string Kind, string Name), string> _values = new();

    public static Assembly? AppAssembly => Android.App.Application.Current?.GetType().Assembly;

    public static (string Kind, string Name)? NameOf(int id)
        => Load() && _byId.TryGetValue(id, out var name) ? name : null;

    public static int? IdOf(string kind, string name)
        => Load() && _byName.TryGetValue((kind, name.Replace('.', '_')), out var id) ? id : null;

    /// <summary>The id of "@kind/name" or "@+id/name"; 0 for a framework reference ("@android:...").</summary>
    public static int Reference(string reference)
    {
        var parts = reference.TrimStart('@', '+').Split('/', 2);
        if (parts.Length != 2 || parts[0].Contains(':'))
        {
            return 0;
        }

        return IdOf(parts[0], parts[1])
            ?? throw new Resources.NotFoundException($"{reference} is not in {AppAssembly?.GetName().Name}'s Resource class.");
    }

    /// <summary>Literal text as it is; "@string/x" from the values files.</summary>
    public static string? Text(string? value)
        => value != null && value.StartsWith("@string/", StringComparison.Ordinal) ? Value(Reference(value)) : value;

    public static XElement Xml(int id, string kind)
    {
        var (foundKind, name) = NameOf(id) ?? throw new Resources.NotFoundException($"Resource ID #0x{id:x} is not in the app's Resource class.");
        if (foundKind != kind)
        {
            throw new Resources.NotFoundException($"Resource ID #0x{id:x} is the {foundKind} {name}, not a {kind}.");
        }

        using var stream = AppAssembly!.GetManifestResourceStream($"Resources/{kind}/{name}.xml")
            ?? throw new Resources.NotFoundException($"{AppAssembly.GetName().Name} embeds no Resources/{kind}/{name}.xml.");
        return XDocument.Load(stream).Root!;
    }

    /// <summary>The text of a value (color, dimen, string, integer, bool) from the values files.</summary>
    public static string Value(int id)
    {
        var name = NameOf(id) ?? throw new Resources.NotFoundException($"Resource ID #0x{id:x} is not in the app's Resource class.");
        return _values.TryGetValue(name, out var value)
            ? value
            : throw new Resources.NotFoundException($"No value for the {name.Kind} {name.Name} in Resources/values.");
    }

    public static int Color(int id)
    {
        var value = Value(id);
        if (value.StartsWith('@'))
        {
            return Color(Reference(value));
        }

        var hex = value.TrimStart('#');
        hex = hex.Length <= 4 ? string.Concat(hex.Select(c => $"{c}{c}")) : hex;
        var argb = uint.Parse(hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture);
        return (int)(hex.Length == 6 ? argb | 0xFF000000 : argb);
    }

    private static bool Load()
    {
        var assembly = AppAssembly;
        if (assembly == null)
        {
            return false;
        }

        lock (Lock)
        {
            if (_loadedFor != assembly)
            {
                LoadFrom(assembly);
                _loadedFor = assembly;
            }
        }

        return true;
    }

    private static void LoadFrom(Assembly assembly)
    {
        var resource = assembly.GetType($"{assembly.GetName().Name}.Resource")
            ?? assembly.GetTypes().FirstOrDefault(t => t.Name == "Resource" && !t.IsNested)
            ?? throw new InvalidOperationException($"{assembly.GetName().Name} has no Resource class.");
        var byId = new Dictionary<int, (string, string)>();
        var byName = new Dictionary<(string, string), int>();
        foreach (var nested in resource.GetNestedTypes())
        {
            var kind = KindOfClass.GetValueOrDefault(nested.Name, nested.Name.ToLowerInvariant());
            foreach (var field in nested.GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => f.FieldType == typeof(int)))
            {
                var id = (int)field.GetValue(null)!;
                byId.TryAdd(id, (kind, field.Name));
                byName[(kind, field.Name)] = id;
            }
        }

        var values = new Dictionary<(string, string), string>();
        foreach (var file in assembly.GetManifestResourceNames().Where(n => n.StartsWith("Resources/values/", StringComparison.Ordinal)))
        {
            using var stream = assembly.GetManifestResourceStream(file)!;
            foreach (var element in XDocument.Load(stream).Root!.Elements())
            {
                var kind = element.Name.LocalName == "item" ? (string?)element.Attribute("type") : element.Name.LocalName;
                if (kind != null && (string?)element.Attribute("name") is { } name)
                {
                    values[(kind, name.Replace('.', '_'))] = element.Value.Trim();
                }
            }
        }

        (_byId, _byName, _values) = (byId, byName, values);
    }
}
