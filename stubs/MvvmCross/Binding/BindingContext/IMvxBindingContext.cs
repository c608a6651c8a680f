// Stand-in for MvvmCross (not served here): holds a view's data context and the bindings that read it.
using MvvmCross.Binding.Bindings;

namespace MvvmCross.Binding.BindingContext;

public interface IMvxBindingContext
{
    /// <summary>Usually the view model; setting it moves every binding to the new source.</summary>
    object? DataContext { get; set; }

    /// <summary>Keeps the binding and points it at the current data context.</summary>
    void AddBinding(MvxBinding binding);

    /// <summary>Disposes all bindings, e.g. when the view is destroyed.</summary>
    void ClearAllBindings();
}
