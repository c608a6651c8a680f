using System;
using System.Threading.Tasks;
using MvvmCross.ViewModels;

namespace Waiter.Mobile.Core.UI.SeedWork.ViewModels;

/// <summary>
/// View model for views with displayed progress bar.
/// </summary>
public interface IProgressBarViewModel : IMvxViewModel
{
    bool IsProgressVisible { get; }

    /// <summary>
    /// The Func overloads start the work themselves. The Task overloads receive work already
    /// created, so progress covers only what remains of it.
    /// </summary>
    Task<T> DoWithProgress<T>(Func<Task<T>> task);
    Task<T> DoWithProgress<T>(Task<T> task);

    Task DoWithProgress(Func<Task> task);
    Task DoWithProgress(Task task);
}
