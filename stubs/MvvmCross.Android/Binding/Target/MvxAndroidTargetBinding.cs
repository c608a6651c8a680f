// Stand-in for MvvmCross' Android platform (not served here): base of the target bindings that set a view's value on the UI thread.
using Android.StandIn;
using MvvmCross.Binding;
using MvvmCross.Binding.Bindings.Target;

namespace MvvmCross.Platforms.Android.Binding.Target;

public abstract class MvxAndroidTargetBinding<TTarget, TValue> : IMvxTargetBinding
    where TTarget : class
{
    protected MvxAndroidTargetBinding(TTarget target) => Target = target;

    public event Action<object?>? ValueChanged;

    public virtual Type TargetValueType => typeof(TValue);

    public virtual MvxBindingMode DefaultMode => MvxBindingMode.OneWay;

    protected TTarget Target { get; }

    /// <summary>A null or mistyped value reaches SetValueImpl as the type's default.</summary>
    public void SetValue(object? value) => MainThread.Run(() => SetValueImpl(Target, value is TValue typed ? typed : default!));

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    protected abstract void SetValueImpl(TTarget target, TValue value);

    /// <summary>Reports a change the user made on the view, for two-way bindings.</summary>
    protected void FireValueChanged(TValue value) => ValueChanged?.Invoke(value);

    protected virtual void Dispose(bool isDisposing)
    {
    }
}
