// Stand-in for MvvmCross (not served here): where value converters are registered by the name bindings use.
using System.Reflection;

namespace MvvmCross.Converters;

public interface IMvxValueConverterRegistry
{
    void AddOrOverwrite(string name, IMvxValueConverter converter);

    /// <summary>Registers each converter class of the assembly that has a public parameterless constructor.</summary>
    void AddOrOverwriteFrom(Assembly assembly);
}
