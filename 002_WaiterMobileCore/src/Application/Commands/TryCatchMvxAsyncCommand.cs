/*
 * Wraps MvvmCross async commands so every execution goes through ExceptionCatcher.CatchException.
 * The generic form passes the command parameter on to execute, while the parameterless form calls
 * execute with no input.
 */
using System;
using System.Threading.Tasks;
using MvvmCross.Commands;
using Waiter.Mobile.Core.Infrastructure;

namespace Waiter.Mobile.Core.Application.Commands
{
    public class TryCatchMvxAsyncCommand<T> : MvxAsyncCommand<T>
    {
        public TryCatchMvxAsyncCommand(Func<T, Task> execute, Func<T, bool> canExecute = null, bool allowConcurrentExecutions = false)
            : base(x => ExceptionCatcher.CatchException(execute, x), canExecute, allowConcurrentExecutions)
        {
        }
    }
    
    public class TryCatchMvxAsyncCommand : MvxAsyncCommand
    {
        /// <summary>
        /// The lambda's argument from the base command is ignored, since execute takes no input.
        /// </summary>
        public TryCatchMvxAsyncCommand(Func<Task> execute, Func<bool> canExecute = null, bool allowConcurrentExecutions = false)
            : base(x => ExceptionCatcher.CatchException(execute), canExecute, allowConcurrentExecutions)
        {
        }
    }
}
