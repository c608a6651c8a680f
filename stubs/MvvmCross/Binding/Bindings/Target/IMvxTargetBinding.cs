// Stand-in for MvvmCross (not served here): sets one named property of a view; the platform implements it for properties that are not plain CLR properties.
namespace MvvmCross.Binding.Bindings.Target;

public interface IMvxTargetBinding : IDisposable
{
    /// <summary>The type a value must have for SetValue; converters get it as their target type.</summary>
    Type TargetValueType { get; }

    /// <summary>The mode used when the binding does not name one.</summary>
    MvxBindingMode DefaultMode { get; }

    void SetValue(object? value);

    /// <summary>
    /// Raised with the new value when the view changes it (e.g. the user ticks a box); two-way
    /// bindings write that value back to the view model.
    /// </summary>
    event Action<object?>? ValueChanged;
}
