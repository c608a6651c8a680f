// Stand-in for MvvmCross (not served here): binds a plain settable CLR property of a view, one way.
using System.Reflection;

namespace MvvmCross.Binding.Bindings.Target;

internal sealed class MvxPropertyTargetBinding : IMvxTargetBinding
{
    private readonly object _target;
    private readonly PropertyInfo _property;

    public MvxPropertyTargetBinding(object target, PropertyInfo property)
    {
        _target = target;
        _property = property;
    }

    public Type TargetValueType => _property.PropertyType;

    public MvxBindingMode DefaultMode => MvxBindingMode.OneWay;

    // A plain property has no change event, so the view never reports changes.
    public event Action<object?>? ValueChanged
    {
        add { }
        remove { }
    }

    public void SetValue(object? value) => _property.SetValue(_target, value);

    public void Dispose()
    {
    }
}
