// Stand-in for MvvmCross' Android platform (not served here): reads local:MvxBind ("Swiss" syntax) into bindings.
using Android.StandIn;
using Android.Views;
using MvvmCross.Binding;
using MvvmCross.Binding.Bindings;
using MvvmCross.Converters;

namespace MvvmCross.Platforms.Android.Binding;

/// <summary>
/// "Target Path; Target2 Path2, Converter=Name, ConverterParameter=Value, Mode=TwoWay": clauses split by ';',
/// the target property, then the source path ("." or none for the data context itself) and options split by ','.
/// A value may be quoted with ' or ". Converters are looked up by name in MvxValueConverterRegistry.
/// </summary>
public static class MvxBindParser
{
    public static IEnumerable<MvxBinding> CreateBindings(View view)
    {
        var text = LayoutAttributes.Of(view)?.GetAttributeValue(null, "MvxBind");
        if (string.IsNullOrWhiteSpace(text))
        {
            return [];
        }

        return Split(text, ';').Where(c => c.Length > 0).Select(clause => CreateBinding(view, clause)).ToList();
    }

    private static MvxBinding CreateBinding(View view, string clause)
    {
        var space = clause.IndexOfAny([' ', '\t', '\n', '\r']);
        var target = space < 0 ? clause : clause[..space];
        var parts = Split(space < 0 ? string.Empty : clause[space..], ',');
        var path = parts[0] == "." ? string.Empty : parts[0];
        IMvxValueConverter? converter = null;
        object? parameter = null;
        var mode = MvxBindingMode.Default;
        foreach (var option in parts.Skip(1))
        {
            var (name, value) = option.IndexOf('=') is var equals and > 0
                ? (option[..equals].Trim(), Unquote(option[(equals + 1)..].Trim()))
                : throw new FormatException($"MvxBind \"{clause}\": \"{option}\" is no Name=Value option.");
            switch (name)
            {
                case "Converter":
                    converter = MvxValueConverterRegistry.Instance.Find(value)
                        ?? throw new InvalidOperationException($"MvxBind \"{clause}\": no value converter is registered as \"{value}\".");
                    break;
                case "ConverterParameter":
                    parameter = value;
                    break;
                case "Mode":
                    mode = value == "OneTime" ? MvxBindingMode.OneWay : Enum.Parse<MvxBindingMode>(value);
                    break;
                case "FallbackValue":
                    break;
                default:
                    throw new FormatException($"MvxBind \"{clause}\": unknown option \"{name}\".");
            }
        }

        return new MvxBinding(view, target, path, converter, parameter, mode);
    }

    /// <summary>Splits at the separator outside quotes and trims the parts.</summary>
    private static List<string> Split(string text, char separator)
    {
        var parts = new List<string>();
        var start = 0;
        char? quote = null;
        for (var i = 0; i <= text.Length; i++)
        {
            if (i == text.Length || (quote == null && text[i] == separator))
            {
                parts.Add(text[start..i].Trim());
                start = i + 1;
            }
            else if (text[i] is '\'' or '"')
            {
                quote = quote == text[i] ? null : quote ?? text[i];
            }
        }

        return parts;
    }

    private static string Unquote(string value)
        => value.Length >= 2 && value[0] is '\'' or '"' && value[^1] == value[0] ? value[1..^1] : value;
}
