// Stand-in for MvvmCross (not served here): a synchronous command without a parameter.
namespace MvvmCross.Commands;

public class MvxCommand : IMvxCommand
{
    private readonly Action _execute;
    private readonly Func<bool>? _canExecute;

    public MvxCommand(Action execute, Func<bool>? canExecute = null)
    {
        _execute = execute;
        _canExecute = canExecute;
    }

    public event EventHandler? CanExecuteChanged;

    public bool CanExecute() => _canExecute?.Invoke() ?? true;

    public bool CanExecute(object? parameter) => CanExecute();

    /// <summary>Runs the action only when CanExecute is true.</summary>
    public void Execute()
    {
        if (CanExecute())
        {
            _execute();
        }
    }

    public void Execute(object? parameter) => Execute();

    public void RaiseCanExecuteChanged() => CanExecuteChanged?.Invoke(this, EventArgs.Empty);
}
