// Stand-in for MvvmCross (not served here): a small IoC container with singletons, per-resolve types and constructor injection.
using System.Diagnostics.CodeAnalysis;
using System.Reflection;

namespace MvvmCross.IoC;

public class MvxIoCContainer : IMvxIoCProvider
{
    // One re-entrant lock guards registrations and lazy creation, so a constructor may resolve
    // other services on the same thread.
    private readonly object _lock = new();
    private readonly Dictionary<Type, Func<object>> _resolvers = new();

    public MvxIoCContainer() => RegisterSingleton<IMvxIoCProvider>(this);

    public void RegisterSingleton<TInterface>(TInterface theObject) where TInterface : class
    {
        ArgumentNullException.ThrowIfNull(theObject);
        Register(typeof(TInterface), () => theObject);
    }

    public void RegisterSingleton<TInterface>(Func<TInterface> theConstructor) where TInterface : class
        => Register(typeof(TInterface), Lazy(() => theConstructor()));

    public void LazyConstructAndRegisterSingleton<TInterface, TType>()
        where TInterface : class
        where TType : class, TInterface
        => Register(typeof(TInterface), Lazy(() => IoCConstruct(typeof(TType))));

    public void RegisterType<TInterface, TType>()
        where TInterface : class
        where TType : class, TInterface
        => Register(typeof(TInterface), () => IoCConstruct(typeof(TType)));

    public void RegisterType<TInterface>(Func<TInterface> constructor) where TInterface : class
        => Register(typeof(TInterface), () => constructor());

    public bool CanResolve<T>() where T : class => CanResolve(typeof(T));

    private bool CanResolve(Type type)
    {
        lock (_lock)
        {
            return _resolvers.ContainsKey(type);
        }
    }

    public T Resolve<T>() where T : class => (T)Resolve(typeof(T));

    private object Resolve(Type type)
    {
        if (TryResolve(type, out var resolved))
        {
            return resolved;
        }

        // A missing registration throws InvalidOperationException in this stub, whereas MvvmCross
        // throws its own MvxIoCResolveException, so code that catches one of them does not catch
        // the other.
        throw new InvalidOperationException($"No registration for {type.FullName}.");
    }

    public bool TryResolve<T>([MaybeNullWhen(false)] out T resolved) where T : class
    {
        var found = TryResolve(typeof(T), out var value);
        resolved = (T?)value;
        return found;
    }

    public T IoCConstruct<T>() where T : class => (T)IoCConstruct(typeof(T));

    public object IoCConstruct(Type type)
    {
        var constructors = type.GetConstructors(BindingFlags.Public | BindingFlags.Instance)
            .OrderByDescending(c => c.GetParameters().Length);

        foreach (var constructor in constructors)
        {
            var parameters = constructor.GetParameters();
            if (parameters.All(p => CanResolve(p.ParameterType) || p.HasDefaultValue))
            {
                var arguments = parameters
                    .Select(p => CanResolve(p.ParameterType) ? Resolve(p.ParameterType) : p.DefaultValue)
                    .ToArray();
                return constructor.Invoke(arguments);
            }
        }

        throw new InvalidOperationException($"No public constructor of {type.FullName} has only resolvable parameters.");
    }

    private bool TryResolve(Type type, [NotNullWhen(true)] out object? resolved)
    {
        Func<object>? resolver;
        lock (_lock)
        {
            _resolvers.TryGetValue(type, out resolver);
        }

        resolved = resolver?.Invoke();
        return resolved != null;
    }

    private void Register(Type type, Func<object> resolver)
    {
        lock (_lock)
        {
            _resolvers[type] = resolver;
        }
    }

    private Func<object> Lazy(Func<object> create)
    {
        object? instance = null;
        return () =>
        {
            lock (_lock)
            {
                return instance ??= create();
            }
        };
    }
}
