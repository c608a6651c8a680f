// Stand-in for MvvmCross (not served here): an asynchronous command with a typed parameter; one run at a time unless concurrency is allowed.
using System.Windows.Input;

namespace MvvmCross.Commands;

public class MvxAsyncCommand<T> : ICommand
{
    private readonly Func<T, Task> _execute;
    private readonly Func<T, bool>? _canExecute;
    private readonly bool _allowConcurrentExecutions;
    private int _runningExecutions;

    public MvxAsyncCommand(Func<T, Task> execute, Func<T, bool>? canExecute = null, bool allowConcurrentExecutions = false)
    {
        _execute = execute;
        _canExecute = canExecute;
        _allowConcurrentExecutions = allowConcurrentExecutions;
    }

    public event EventHandler? CanExecuteChanged;

    /// <summary>False while a run is in progress, unless concurrent runs are allowed.</summary>
    public bool CanExecute(T parameter)
        => (_allowConcurrentExecutions || Volatile.Read(ref _runningExecutions) == 0)
            && (_canExecute?.Invoke(parameter) ?? true);

    public bool CanExecute(object? parameter) => CanExecute(MvxCommandParameter.Cast<T>(parameter));

    /// <summary>
    /// Starts a run without waiting for it; an exception from the run is rethrown as from an
    /// async void method.
    /// </summary>
    public async void Execute(T parameter) => await ExecuteAsync(parameter);

    public void Execute(object? parameter) => Execute(MvxCommandParameter.Cast<T>(parameter));

    /// <summary>Runs the command and completes when the run does; does nothing when CanExecute is false.</summary>
    public async Task ExecuteAsync(T parameter)
    {
        // Counting the run before the checks keeps two threads from both starting one.
        var busy = Interlocked.Increment(ref _runningExecutions) > 1 && !_allowConcurrentExecutions;
        if (busy || !(_canExecute?.Invoke(parameter) ?? true))
        {
            Interlocked.Decrement(ref _runningExecutions);
            return;
        }

        RaiseCanExecuteChanged();
        try
        {
            await _execute(parameter);
        }
        finally
        {
            Interlocked.Decrement(ref _runningExecutions);
            RaiseCanExecuteChanged();
        }
    }

    public void RaiseCanExecuteChanged() => CanExecuteChanged?.Invoke(this, EventArgs.Empty);
}
