// Stand-in for MvvmCross (not served here): starts a fluent binding set on a binding context owner.
namespace MvvmCross.Binding.BindingContext;

public static class MvxBindingContextOwnerExtensions
{
    public static MvxFluentBindingDescriptionSet<TTarget, TSource> CreateBindingSet<TTarget, TSource>(this TTarget target)
        where TTarget : class, IMvxBindingContextOwner
        => new(target);
}
