// Stand-in for MvvmCross (not served here): where the platform registers its target bindings by view type and name.
using MvvmCross.Binding.Bindings.Target;

namespace MvvmCross.Binding.Bindings.Target.Construction;

public interface IMvxTargetBindingFactoryRegistry
{
    /// <summary>Registers how to bind the property targetName of TTarget and of every type derived from it.</summary>
    void RegisterCustomBindingFactory<TTarget>(string targetName, Func<TTarget, IMvxTargetBinding> factory)
        where TTarget : class;

    /// <summary>Names the property bound when a binding names none (e.g. "Text" for a text view).</summary>
    void RegisterDefaultTargetName<TTarget>(string targetName)
        where TTarget : class;
}
