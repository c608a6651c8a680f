// Stand-in for MvvmCross (not served here): reads properties by name for bindings.
using System.Reflection;

namespace MvvmCross.Binding.Bindings;

internal static class MvxPropertyPath
{
    /// <summary>
    /// The public instance property of that name declared nearest to the type, so a property
    /// hidden with 'new' in a derived class is found without ambiguity.
    /// </summary>
    public static PropertyInfo? FindProperty(Type type, string name)
    {
        for (var current = type; current != null; current = current.BaseType)
        {
            var property = current.GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
            if (property != null && property.GetIndexParameters().Length == 0)
            {
                return property;
            }
        }

        return null;
    }

    public static object? GetValue(object source, string name)
    {
        var property = FindProperty(source.GetType(), name)
            ?? throw new InvalidOperationException($"{source.GetType().FullName} has no public property '{name}' to bind to.");
        return property.GetValue(source);
    }
}
