// Stand-in for MvvmCross (not served here): collects fluent binding descriptions and applies them to the owner's binding context.
using MvvmCross.Binding.Bindings;

namespace MvvmCross.Binding.BindingContext;

public class MvxFluentBindingDescriptionSet<TOwningTarget, TSource> : IDisposable
    where TOwningTarget : class, IMvxBindingContextOwner
{
    private readonly TOwningTarget _owner;
    private readonly List<Func<MvxBinding>> _descriptions = new();

    public MvxFluentBindingDescriptionSet(TOwningTarget owner) => _owner = owner;

    public MvxFluentBindingDescription<TChildTarget, TSource> Bind<TChildTarget>(TChildTarget childTarget)
        where TChildTarget : class
    {
        var description = new MvxFluentBindingDescription<TChildTarget, TSource>(childTarget);
        _descriptions.Add(description.CreateBinding);
        return description;
    }

    /// <summary>Creates the bindings described so far in the owner's binding context.</summary>
    public void Apply()
    {
        foreach (var createBinding in _descriptions)
        {
            _owner.BindingContext.AddBinding(createBinding());
        }

        _descriptions.Clear();
    }

    /// <summary>
    /// Applies what has not been applied yet, so 'using var set = ...' binds at the end of the scope.
    /// </summary>
    public void Dispose() => Apply();
}
