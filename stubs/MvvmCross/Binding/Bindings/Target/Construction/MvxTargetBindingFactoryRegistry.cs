// Stand-in for MvvmCross (not served here): finds the target binding for a view and a property name.
namespace MvvmCross.Binding.Bindings.Target.Construction;

public sealed class MvxTargetBindingFactoryRegistry : IMvxTargetBindingFactoryRegistry
{
    private readonly object _lock = new();
    private readonly Dictionary<(Type, string), Func<object, IMvxTargetBinding>> _factories = new();
    private readonly Dictionary<Type, string> _defaultNames = new();

    private MvxTargetBindingFactoryRegistry()
    {
    }

    /// <summary>The registry all bindings use; the platform setup fills it.</summary>
    public static MvxTargetBindingFactoryRegistry Instance { get; } = new();

    public void RegisterCustomBindingFactory<TTarget>(string targetName, Func<TTarget, IMvxTargetBinding> factory)
        where TTarget : class
    {
        lock (_lock)
        {
            _factories[(typeof(TTarget), targetName)] = target => factory((TTarget)target);
        }
    }

    public void RegisterDefaultTargetName<TTarget>(string targetName)
        where TTarget : class
    {
        lock (_lock)
        {
            _defaultNames[typeof(TTarget)] = targetName;
        }
    }

    /// <summary>
    /// A registered factory for the view's type or its nearest base type wins; otherwise a
    /// public settable property of that name is bound; otherwise the binding fails.
    /// </summary>
    internal IMvxTargetBinding Create(object target, string targetName)
    {
        Func<object, IMvxTargetBinding>? factory = null;
        lock (_lock)
        {
            for (var type = target.GetType(); type != null && factory == null; type = type.BaseType)
            {
                _factories.TryGetValue((type, targetName), out factory);
            }
        }

        if (factory != null)
        {
            return factory(target);
        }

        var property = MvxPropertyPath.FindProperty(target.GetType(), targetName);
        if (property is { CanWrite: true })
        {
            return new MvxPropertyTargetBinding(target, property);
        }

        throw new InvalidOperationException($"No target binding '{targetName}' is registered for {target.GetType().FullName}, and it has no settable property of that name.");
    }

    internal string GetDefaultTargetName(Type targetType)
    {
        lock (_lock)
        {
            for (var type = targetType; type != null; type = type.BaseType)
            {
                if (_defaultNames.TryGetValue(type, out var name))
                {
                    return name;
                }
            }
        }

        throw new InvalidOperationException($"No default target name is registered for {targetType.FullName}; name the property with For(...).");
    }
}
