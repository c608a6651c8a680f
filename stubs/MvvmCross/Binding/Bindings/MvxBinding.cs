// Stand-in for MvvmCross (not served here): binds one view property to a property path of the data context.
using System.ComponentModel;
using System.Globalization;
using MvvmCross.Binding.Bindings.Target;
using MvvmCross.Binding.Bindings.Target.Construction;
using MvvmCross.Converters;

namespace MvvmCross.Binding.Bindings;

/// <summary>
/// Sets the view property from the source path whenever the data context is set and whenever an
/// object on the path raises PropertyChanged for it; in two-way mode it writes the values the
/// view reports back to the last property of the path.
/// </summary>
public sealed class MvxBinding : IDisposable
{
    private readonly IMvxTargetBinding _target;
    private readonly string[] _path;
    private readonly IMvxValueConverter? _converter;
    private readonly object? _converterParameter;
    private readonly List<(INotifyPropertyChanged Source, PropertyChangedEventHandler Handler)> _subscriptions = new();
    private object? _dataContext;
    private bool _writingBack;
    private bool _disposed;

    /// <param name="target">The view.</param>
    /// <param name="targetName">The view property; null for the default one registered for the view's type.</param>
    /// <param name="sourcePath">Dotted property path from the data context; empty for the data context itself.</param>
    public MvxBinding(
        object target,
        string? targetName,
        string sourcePath,
        IMvxValueConverter? converter = null,
        object? converterParameter = null,
        MvxBindingMode mode = MvxBindingMode.Default)
    {
        var registry = MvxTargetBindingFactoryRegistry.Instance;
        _target = registry.Create(target, targetName ?? registry.GetDefaultTargetName(target.GetType()));
        _path = sourcePath.Split('.', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
        _converter = converter;
        _converterParameter = converterParameter;

        if ((mode == MvxBindingMode.Default ? _target.DefaultMode : mode) == MvxBindingMode.TwoWay)
        {
            _target.ValueChanged += OnTargetValueChanged;
        }
    }

    /// <summary>
    /// Setting it re-subscribes to the new source and pushes its value to the view; a null data
    /// context leaves the view as it is.
    /// </summary>
    public object? DataContext
    {
        get => _dataContext;
        set
        {
            _dataContext = value;
            Refresh();
        }
    }

    public void Dispose()
    {
        _disposed = true;
        Unsubscribe();
        _target.ValueChanged -= OnTargetValueChanged;
        _target.Dispose();
    }

    private void Refresh()
    {
        Unsubscribe();
        if (_disposed)
        {
            return;
        }

        Subscribe();
        if (!_writingBack && TryReadSource(out var value))
        {
            if (_converter != null)
            {
                value = _converter.Convert(value, _target.TargetValueType, _converterParameter, CultureInfo.CurrentUICulture);
            }

            _target.SetValue(Coerce(value, _target.TargetValueType));
        }
    }

    /// <summary>
    /// Listens on every object along the path, so replacing an intermediate object rebinds too.
    /// An empty property name in the event means that all properties changed.
    /// </summary>
    private void Subscribe()
    {
        var current = _dataContext;
        for (var i = 0; i < _path.Length && current != null; i++)
        {
            if (current is INotifyPropertyChanged notifying)
            {
                var name = _path[i];
                PropertyChangedEventHandler handler = (_, e) =>
                {
                    if (string.IsNullOrEmpty(e.PropertyName) || e.PropertyName == name)
                    {
                        Refresh();
                    }
                };
                notifying.PropertyChanged += handler;
                _subscriptions.Add((notifying, handler));
            }

            if (i < _path.Length - 1)
            {
                current = MvxPropertyPath.GetValue(current, _path[i]);
            }
        }
    }

    private void Unsubscribe()
    {
        foreach (var (source, handler) in _subscriptions)
        {
            source.PropertyChanged -= handler;
        }

        _subscriptions.Clear();
    }

    /// <summary>False when there is no data context or an object along the path is null.</summary>
    private bool TryReadSource(out object? value)
    {
        value = _dataContext;
        if (value == null)
        {
            return false;
        }

        for (var i = 0; i < _path.Length; i++)
        {
            if (value == null)
            {
                return false;
            }

            value = MvxPropertyPath.GetValue(value, _path[i]);
        }

        return true;
    }

    private void OnTargetValueChanged(object? value)
    {
        var owner = _dataContext;
        for (var i = 0; i < _path.Length - 1 && owner != null; i++)
        {
            owner = MvxPropertyPath.GetValue(owner, _path[i]);
        }

        if (owner == null || _path.Length == 0)
        {
            return;
        }

        var property = MvxPropertyPath.FindProperty(owner.GetType(), _path[^1]);
        if (property?.SetMethod is not { IsPublic: true })
        {
            return;
        }

        if (_converter != null)
        {
            value = _converter.ConvertBack(value, property.PropertyType, _converterParameter, CultureInfo.CurrentUICulture);
        }

        // The source's own PropertyChanged must not push the value straight back to the view.
        _writingBack = true;
        try
        {
            property.SetValue(owner, Coerce(value, property.PropertyType));
        }
        finally
        {
            _writingBack = false;
        }
    }

    /// <summary>
    /// Null becomes the default of a value type, any value becomes text for a string property,
    /// and convertible values (numbers, bool) are changed to the wanted type.
    /// </summary>
    private static object? Coerce(object? value, Type type)
    {
        if (value == null)
        {
            return type.IsValueType && Nullable.GetUnderlyingType(type) == null ? Activator.CreateInstance(type) : null;
        }

        if (type.IsInstanceOfType(value))
        {
            return value;
        }

        if (type == typeof(string))
        {
            return System.Convert.ToString(value, CultureInfo.CurrentUICulture);
        }

        var underlying = Nullable.GetUnderlyingType(type) ?? type;
        if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(underlying) && !underlying.IsEnum)
        {
            return System.Convert.ChangeType(value, underlying, CultureInfo.CurrentUICulture);
        }

        return value;
    }
}
