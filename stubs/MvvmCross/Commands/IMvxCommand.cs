// Stand-in for MvvmCross (not served here): a command that can be run and queried without a parameter.
using System.Windows.Input;

namespace MvvmCross.Commands;

public interface IMvxCommand : ICommand
{
    void Execute();

    bool CanExecute();

    void RaiseCanExecuteChanged();
}
