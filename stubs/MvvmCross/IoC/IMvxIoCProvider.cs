// Stand-in for MvvmCross (not served here): the IoC container contract used by the app and the setup.
using System.Diagnostics.CodeAnalysis;

namespace MvvmCross.IoC;

public interface IMvxIoCProvider
{
    /// <summary>Registers an existing instance.</summary>
    void RegisterSingleton<TInterface>(TInterface theObject) where TInterface : class;

    /// <summary>Registers a factory that runs once, on the first resolve.</summary>
    void RegisterSingleton<TInterface>(Func<TInterface> theConstructor) where TInterface : class;

    /// <summary>Registers TType, constructed with injection once, on the first resolve.</summary>
    void LazyConstructAndRegisterSingleton<TInterface, TType>()
        where TInterface : class
        where TType : class, TInterface;

    /// <summary>Registers TType, constructed with injection on every resolve.</summary>
    void RegisterType<TInterface, TType>()
        where TInterface : class
        where TType : class, TInterface;

    /// <summary>Registers a factory that runs on every resolve.</summary>
    void RegisterType<TInterface>(Func<TInterface> constructor) where TInterface : class;

    bool CanResolve<T>() where T : class;

    /// <summary>Throws when T is not registered.</summary>
    T Resolve<T>() where T : class;

    bool TryResolve<T>([MaybeNullWhen(false)] out T resolved) where T : class;

    /// <summary>
    /// Creates T through its public constructor with the most parameters that can all be resolved.
    /// </summary>
    T IoCConstruct<T>() where T : class;

    object IoCConstruct(Type type);
}
