// Stand-in for MvvmCross (not served here): a synchronous command with a typed parameter.
using System.Windows.Input;

namespace MvvmCross.Commands;

public class MvxCommand<T> : ICommand
{
    private readonly Action<T> _execute;
    private readonly Func<T, bool>? _canExecute;

    public MvxCommand(Action<T> execute, Func<T, bool>? canExecute = null)
    {
        _execute = execute;
        _canExecute = canExecute;
    }

    public event EventHandler? CanExecuteChanged;

    public bool CanExecute(T parameter) => _canExecute?.Invoke(parameter) ?? true;

    public bool CanExecute(object? parameter) => CanExecute(MvxCommandParameter.Cast<T>(parameter));

    /// <summary>Runs the action only when CanExecute is true for the parameter.</summary>
    public void Execute(T parameter)
    {
        if (CanExecute(parameter))
        {
            _execute(parameter);
        }
    }

    public void Execute(object? parameter) => Execute(MvxCommandParameter.Cast<T>(parameter));

    public void RaiseCanExecuteChanged() => CanExecuteChanged?.Invoke(this, EventArgs.Empty);
}
