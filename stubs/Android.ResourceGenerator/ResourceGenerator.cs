// Part of the Android stand-in's build step (stand-in for Xamarin's resource designer build): makes the app's
// `Resource` class of const ints (Resource.Id.x, Resource.Layout.y, ...) from the Resources/ files that the app
// passes as AdditionalFiles, numbered like aapt does (0x7fTTNNNN), keeping any ids that a values/public.xml fixes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml;
using System.Xml.Linq;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.CodeAnalysis.Text;

namespace Android.ResourceGenerator;

[Generator(LanguageNames.CSharp)]
public sealed class ResourceGenerator : IIncrementalGenerator
{
    // Android resource type → (nested class name, type byte). The bytes are fixed and follow aapt2's alphabetical
    // order of types, so a drawable is 0x7f08.... and a dimension 0x7f07.... as in the app's old R file.
    private static readonly Dictionary<string, (string Class, int TypeByte)> Kinds = new()
    {
        ["anim"] = ("Anim", 0x01),
        ["attr"] = ("Attribute", 0x04),
        ["color"] = ("Color", 0x06),
        ["dimen"] = ("Dimension", 0x07),
        ["drawable"] = ("Drawable", 0x08),
        ["id"] = ("Id", 0x0a),
        ["layout"] = ("Layout", 0x0d),
        ["menu"] = ("Menu", 0x0e),
        ["raw"] = ("Raw", 0x11),
        ["string"] = ("String", 0x12),
        ["style"] = ("Style", 0x13),
    };

    // Folders whose every file is one resource named after the file.
    private static readonly HashSet<string> FileKinds = new() { "layout", "menu", "drawable", "raw", "anim" };

    private static readonly Regex NewId = new(@"@\+id/([A-Za-z0-9_.]+)", RegexOptions.Compiled);

    private static readonly DiagnosticDescriptor BadXml = new(
        "ARG001", "Unreadable resource file", "Resource file '{0}' could not be read: {1}",
        "Android.Resources", DiagnosticSeverity.Warning, isEnabledByDefault: true);

    public void Initialize(IncrementalGeneratorInitializationContext context)
    {
        // One string per file: lines "kind\tname" or "kind\tname\tfixedId" (public.xml), or "!\tpath\terror".
        // Plain strings compare by value, so unchanged files don't redo the output.
        var perFile = context.AdditionalTextsProvider
            .Select(static (text, ct) => ReadFile(text, ct))
            .Where(static s => s.Length > 0)
            .Collect();

        var rootNamespace = context.AnalyzerConfigOptionsProvider.Select(static (o, _) =>
            o.GlobalOptions.TryGetValue("build_property.RootNamespace", out var ns) && !string.IsNullOrWhiteSpace(ns)
                ? ns.Trim() : "WaiterAndroid");

        context.RegisterSourceOutput(perFile.Combine(rootNamespace), static (spc, input) =>
        {
            var (files, ns) = input;
            var names = new Dictionary<string, SortedSet<string>>();
            var fixedIds = new Dictionary<(string, string), int>();
            foreach (var line in files.SelectMany(f => f.Split('\n')).Where(l => l.Length > 0))
            {
                var parts = line.Split('\t');
                if (parts[0] == "!")
                {
                    spc.ReportDiagnostic(Diagnostic.Create(BadXml, Location.None, parts[1], parts[2]));
                    continue;
                }
                if (!names.TryGetValue(parts[0], out var set)) names[parts[0]] = set = new SortedSet<string>(StringComparer.Ordinal);
                set.Add(parts[1]);
                if (parts.Length > 2 && !fixedIds.ContainsKey((parts[0], parts[1])))
                    fixedIds[(parts[0], parts[1])] = int.Parse(parts[2], CultureInfo.InvariantCulture);
            }
            spc.AddSource("Resource.g.cs", SourceText.From(Emit(ns, names, fixedIds), Encoding.UTF8));
        });
    }

    private static string ReadFile(AdditionalText text, CancellationToken ct)
    {
        // Android resources are one folder deep: .../Resources/<type>[-qualifiers]/<file>.
        var segments = text.Path.Replace('\\', '/').Split('/');
        if (segments.Length < 3 || !segments[segments.Length - 3].Equals("Resources", StringComparison.OrdinalIgnoreCase))
            return "";
        var folder = segments[segments.Length - 2].Split('-')[0].ToLowerInvariant();
        var fileName = segments[segments.Length - 1];
        var isXml = fileName.EndsWith(".xml", StringComparison.OrdinalIgnoreCase);
        if (folder != "values" && !FileKinds.Contains(folder)) return "";

        var lines = new StringBuilder();
        void Add(string kind, string name, int? id = null)
        {
            if (!Kinds.ContainsKey(kind) || name.Length == 0 || name.Contains(':')) return; // "android:x" is the framework's
            lines.Append(kind).Append('\t').Append(name.Replace('.', '_'));
            if (id is int value) lines.Append('\t').Append(value.ToString(CultureInfo.InvariantCulture));
            lines.Append('\n');
        }

        try
        {
            if (FileKinds.Contains(folder))
            {
                // "x.9.png" is the nine-patch drawable "x": the name ends at the first dot.
                var dot = fileName.IndexOf('.');
                Add(folder, dot < 0 ? fileName : fileName.Substring(0, dot));
                if ((folder == "layout" || folder == "menu") && isXml)
                {
                    var content = text.GetText(ct)?.ToString() ?? "";
                    foreach (Match m in NewId.Matches(content)) Add("id", m.Groups[1].Value);
                }
            }
            else if (isXml)
            {
                var content = text.GetText(ct)?.ToString();
                if (string.IsNullOrWhiteSpace(content)) return "";
                var root = XDocument.Parse(content).Root;
                if (root is null) return "";
                foreach (var e in root.Elements())
                {
                    var tag = e.Name.LocalName;
                    var name = (string?)e.Attribute("name") ?? "";
                    if (tag == "public")
                        Add((string?)e.Attribute("type") ?? "", name, ParseId((string?)e.Attribute("id")));
                    else if (tag == "item")
                        Add((string?)e.Attribute("type") ?? "", name);
                    else if (tag == "declare-styleable")
                        foreach (var attr in e.Elements("attr")) Add("attr", (string?)attr.Attribute("name") ?? "");
                    else if (tag != "id") // <id> is not an aapt value tag; ids come from <item type="id">
                        Add(tag, name);
                }
            }
        }
        catch (XmlException ex)
        {
            return "!\t" + text.Path + "\t" + ex.Message.Replace('\t', ' ').Replace('\n', ' ') + "\n";
        }
        return lines.ToString();
    }

    private static int? ParseId(string? value)
    {
        if (value is null) return null;
        value = value.Trim();
        if (value.StartsWith("0x", StringComparison.OrdinalIgnoreCase)
            && uint.TryParse(value.Substring(2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out var hex))
            return unchecked((int)hex);
        return int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out var dec) ? dec : null;
    }

    private static string Emit(string ns, Dictionary<string, SortedSet<string>> names, Dictionary<(string, string), int> fixedIds)
    {
        var taken = new HashSet<int>(fixedIds.Values);
        var sb = new StringBuilder();
        sb.AppendLine("// Made by the Android stand-in's build step (stand-in for Xamarin's resource designer build)");
        sb.AppendLine("// from the project's Resources/ folder. Do not edit: change the resource files instead.");
        sb.AppendLine("// <auto-generated/>");
        sb.AppendLine($"namespace {ns}");
        sb.AppendLine("{");
        sb.AppendLine("    public partial class Resource");
        sb.AppendLine("    {");
        foreach (var kind in Kinds.OrderBy(k => k.Value.TypeByte))
        {
            if (!names.TryGetValue(kind.Key, out var set) || set.Count == 0) continue;
            sb.AppendLine($"        public partial class {kind.Value.Class}");
            sb.AppendLine("        {");
            var next = 0x7f000000 | (kind.Value.TypeByte << 16);
            foreach (var name in set)
            {
                if (!fixedIds.TryGetValue((kind.Key, name), out var id))
                {
                    while (taken.Contains(next)) next++;
                    id = next++;
                }
                var identifier = SyntaxFacts.GetKeywordKind(name) != SyntaxKind.None ? "@" + name : name;
                sb.AppendLine($"            public const int {identifier} = 0x{id:x8};");
            }
            sb.AppendLine("        }");
        }
        sb.AppendLine("    }");
        sb.AppendLine("}");
        return sb.ToString();
    }
}
