// Stand-in for the Android SDK (no Android here): the stand-in's own plumbing: finds the view class a layout tag names.
using System.Collections.Concurrent;
using System.Reflection;
using Android.Views;

namespace Android.StandIn;

internal static class ViewTypes
{
    private static readonly string[] PlainNamespaces = ["Android.Widget", "Android.Views"];
    private static readonly ConcurrentDictionary<string, Type> Cache = new();

    public static Type Resolve(string tag) => Cache.GetOrAdd(tag, Find);

    private static Type Find(string tag)
    {
        var views = Assemblies().SelectMany(Types).Where(t => typeof(View).IsAssignableFrom(t) && !t.IsAbstract).ToList();
        var found = tag.Contains('.')
            ? ByFullName(views, tag) ?? (tag.StartsWith("com.", StringComparison.OrdinalIgnoreCase) ? ByFullName(views, tag[4..]) : null)
            : PlainNamespaces.Select(ns => views.FirstOrDefault(t => t.FullName == $"{ns}.{tag}")).FirstOrDefault(t => t != null)
                ?? views.FirstOrDefault(t => t.Assembly == typeof(View).Assembly && t.Name == tag);
        return found ?? throw new InvalidOperationException($"Error inflating class {tag}: no view class of that name is loaded.");
    }

    private static Type? ByFullName(IEnumerable<Type> views, string name)
        => views.FirstOrDefault(t => string.Equals(t.FullName, name, StringComparison.OrdinalIgnoreCase));

    /// <summary>The stand-in and the loaded assemblies built on it, with those the app's assembly refers to loaded.</summary>
    private static IEnumerable<Assembly> Assemblies()
    {
        foreach (var name in AppResources.AppAssembly?.GetReferencedAssemblies() ?? [])
        {
            try
            {
                Assembly.Load(name);
            }
            catch (IOException)
            {
                // A reference that isn't deployed holds no views.
            }
        }

        var standIn = typeof(View).Assembly;
        return AppDomain.CurrentDomain.GetAssemblies()
            .Where(a => a == standIn || (!a.IsDynamic && a.GetReferencedAssemblies().Any(r => r.Name == standIn.GetName().Name)));
    }

    private static IEnumerable<Type> Types(Assembly assembly)
    {
        try
        {
            return assembly.GetTypes();
        }
        catch (ReflectionTypeLoadException e)
        {
            return e.Types.OfType<Type>();
        }
    }
}
