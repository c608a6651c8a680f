/*
 * Wraps an awaited task with a progress indicator that appears only if the task is still running
 * after 350 ms, and that stays at least 400 ms once shown. The Task<T> and Task overloads follow
 * the same steps, and the Func forms just start the task and pass it on. hideProgress is always
 * called, even when showProgress never was, so both callbacks must cope with that.
 */
using System;
using System.Threading.Tasks;

namespace Waiter.Mobile.Core.UI
{
    public static class DelayedProgressBar
    {
        public static readonly TimeSpan BeforeProgressDelay = TimeSpan.FromMilliseconds(350);
        public static readonly TimeSpan ShowProgressAtLeastFor = TimeSpan.FromMilliseconds(400);

#pragma warning disable MA0051
        /// <summary>
        /// The delegate is invoked synchronously; if it throws before returning a task, neither
        /// callback runs and the exception goes straight to the caller.
        /// </summary>
        public static Task<T> DoWithProgress<T>(Func<Task<T>> task, Action showProgress, Action hideProgress)
#pragma warning restore MA0051
            => DoWithProgress(task.Invoke(), showProgress, hideProgress);

#pragma warning disable MA0051
        public static async Task<T> DoWithProgress<T>(Task<T> task, Action showProgress, Action hideProgress)
#pragma warning restore MA0051
        {
            Task? showingProgressTask = null;
            try
            {
                var beforeProgressWaiting = Task.Delay(BeforeProgressDelay);
                // Example: a task done at 200 ms wins the race and no progress appears. A task
                // done at 500 ms shows the indicator at 350 ms and hides it at 750 ms. Because of
                // ConfigureAwait(false), showProgress may run off the caller's thread.
                var firstTask = await Task.WhenAny(beforeProgressWaiting, task).ConfigureAwait(false);

                if (firstTask == beforeProgressWaiting)
                {
                    showProgress.Invoke();
                    showingProgressTask = Task.Delay(ShowProgressAtLeastFor);
                }

                return await task.ConfigureAwait(false);
            }
            finally
            {
                HideProgress(task, hideProgress, showingProgressTask);
            }
        }

        public static Task DoWithProgress(Func<Task> task, Action showProgress, Action hideProgress)
            => DoWithProgress(task.Invoke(), showProgress, hideProgress);

        public static async Task DoWithProgress(Task task, Action showProgress, Action hideProgress)
        {
            Task? showingProgressTask = null;
            try
            {
                var beforeProgressWaiting = Task.Delay(BeforeProgressDelay);
                var firstTask = await Task.WhenAny(beforeProgressWaiting, task).ConfigureAwait(false);

                if (firstTask == beforeProgressWaiting)
                {
                    showProgress.Invoke();
                    showingProgressTask = Task.Delay(ShowProgressAtLeastFor);
                }

                await task.ConfigureAwait(false);
            }
            finally
            {
                HideProgress(task, hideProgress, showingProgressTask);
            }
        }

        /// <summary>
        /// async void, so the caller's await finishes without waiting for the minimum display time.
        /// A faulted or canceled task hides the indicator at once.
        /// </summary>
        private static async void HideProgress(Task task, Action hideProgress, Task? showingProgressTask)
        {
            if (showingProgressTask != null && !task.IsFaulted && !task.IsCanceled)
            {
                await showingProgressTask.ConfigureAwait(false);
            }

            hideProgress.Invoke();
        }
    }
}
