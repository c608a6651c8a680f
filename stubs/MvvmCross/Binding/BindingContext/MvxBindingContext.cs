// Stand-in for MvvmCross (not served here): a view's data context and its bindings.
using MvvmCross.Binding.Bindings;

namespace MvvmCross.Binding.BindingContext;

public class MvxBindingContext : IMvxBindingContext
{
    private readonly List<MvxBinding> _bindings = new();
    private object? _dataContext;

    public MvxBindingContext(object? dataContext = null) => _dataContext = dataContext;

    public object? DataContext
    {
        get => _dataContext;
        // This stub only hands the value to each binding; MvvmCross's context also raises
        // DataContextChanged here.
        set
        {
            _dataContext = value;
            foreach (var binding in _bindings.ToList())
            {
                binding.DataContext = value;
            }
        }
    }

    public void AddBinding(MvxBinding binding)
    {
        _bindings.Add(binding);
        binding.DataContext = _dataContext;
    }

    public void ClearAllBindings()
    {
        foreach (var binding in _bindings)
        {
            binding.Dispose();
        }

        _bindings.Clear();
    }
}
