// Stand-in for MvvmCross (not served here): an asynchronous command without a parameter; one run at a time unless concurrency is allowed.
namespace MvvmCross.Commands;

public class MvxAsyncCommand : IMvxCommand
{
    private readonly Func<CancellationToken, Task> _execute;
    private readonly Func<bool>? _canExecute;
    private readonly bool _allowConcurrentExecutions;
    private int _runningExecutions;

    public MvxAsyncCommand(Func<Task> execute, Func<bool>? canExecute = null, bool allowConcurrentExecutions = false)
        : this(_ => execute(), canExecute, allowConcurrentExecutions)
    {
    }

    public MvxAsyncCommand(Func<CancellationToken, Task> execute, Func<bool>? canExecute = null, bool allowConcurrentExecutions = false)
    {
        _execute = execute;
        _canExecute = canExecute;
        _allowConcurrentExecutions = allowConcurrentExecutions;
    }

    public event EventHandler? CanExecuteChanged;

    /// <summary>False while a run is in progress, unless concurrent runs are allowed.</summary>
    public bool CanExecute()
        => (_allowConcurrentExecutions || Volatile.Read(ref _runningExecutions) == 0)
            && (_canExecute?.Invoke() ?? true);

    public bool CanExecute(object? parameter) => CanExecute();

    /// <summary>
    /// Starts a run without waiting for it; an exception from the run is rethrown as from an
    /// async void method.
    /// </summary>
    public async void Execute() => await ExecuteAsync();

    public void Execute(object? parameter) => Execute();

    /// <summary>Runs the command and completes when the run does; does nothing when CanExecute is false.</summary>
    public async Task ExecuteAsync()
    {
        // Counting the run before the checks keeps two threads from both starting one.
        var busy = Interlocked.Increment(ref _runningExecutions) > 1 && !_allowConcurrentExecutions;
        if (busy || !(_canExecute?.Invoke() ?? true))
        {
            Interlocked.Decrement(ref _runningExecutions);
            return;
        }

        RaiseCanExecuteChanged();
        try
        {
            await _execute(CancellationToken.None);
        }
        finally
        {
            Interlocked.Decrement(ref _runningExecutions);
            RaiseCanExecuteChanged();
        }
    }

    public void RaiseCanExecuteChanged() => CanExecuteChanged?.Invoke(this, EventArgs.Empty);
}
