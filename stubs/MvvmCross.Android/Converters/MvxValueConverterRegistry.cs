// Stand-in for MvvmCross (not served here): the value converters by name, for "Converter=Name" in local:MvxBind.
using System.Reflection;

namespace MvvmCross.Converters;

public sealed class MvxValueConverterRegistry : IMvxValueConverterRegistry
{
    private readonly Dictionary<string, IMvxValueConverter> _converters = new();

    private MvxValueConverterRegistry()
    {
    }

    /// <summary>The registry bindings use; the platform setup fills it.</summary>
    public static MvxValueConverterRegistry Instance { get; } = new();

    public IMvxValueConverter? Find(string name)
    {
        lock (_converters)
        {
            return _converters.GetValueOrDefault(name);
        }
    }

    public void AddOrOverwrite(string name, IMvxValueConverter converter)
    {
        lock (_converters)
        {
            _converters[name] = converter;
        }
    }

    /// <summary>A class named XValueConverter or XConverter is registered as X.</summary>
    public void AddOrOverwriteFrom(Assembly assembly)
    {
        var converters = assembly.GetTypes().Where(t => typeof(IMvxValueConverter).IsAssignableFrom(t)
            && t is { IsAbstract: false, ContainsGenericParameters: false }
            && t.GetConstructor(Type.EmptyTypes) != null);
        foreach (var type in converters)
        {
            var name = type.Name;
            foreach (var suffix in new[] { "ValueConverter", "Converter" })
            {
                if (name.Length > suffix.Length && name.EndsWith(suffix, StringComparison.Ordinal))
                {
                    name = name[..^suffix.Length];
                    break;
                }
            }

            AddOrOverwrite(name, (IMvxValueConverter)Activator.CreateInstance(type)!);
        }
    }
}
