/*
 * Queues order changes and saves them one at a time through the order repository on a single
 * background task, then lets a caller drain whatever remains. Enqueue adds a change and, if the
 * state is None, moves it to BackgroundSaving and starts a loop. The loop peeks a change, saves it
 * and only then dequeues it, and pauses briefly when the queue is empty. FinishSavingChanges moves
 * the state to Finishing, cancels the loop and awaits it, and the loop still empties the queue
 * before it stops. If that await throws, the remaining changes are saved in the foreground, and
 * the state returns to None afterwards.
 */
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Concurrent;
using System.Threading;
using System.Threading.Tasks;
using Waiter.Mobile.Core.Application.OrderRepositoryManager.OrderChanges;
using Waiter.Mobile.Core.Infrastructure.Logging;
using Waiter.Mobile.Core.Infrastructure.Repositories;

namespace Waiter.Mobile.Core.Application.OrderRepositoryManager
{
    public sealed class OrderChangesSaver
    {
        private readonly IOrderRepository _orderRepository;
        private readonly ILogger<OrderChangesSaver> _logger;
        private readonly TimeSpan _waitForChangeDelay = TimeSpan.FromMilliseconds(500);
        private readonly ConcurrentQueue<OrderChange> _changes = new ConcurrentQueue<OrderChange>();
        private CancellationTokenSource _cts;
        private Task _backgroundSaving;
        /// <summary>
        /// Holds one of the State values and is read and swapped only through Interlocked, so
        /// concurrent Enqueue and finish calls agree on each transition.
        /// </summary>
        private long _state = State.None;

        public OrderChangesSaver(IOrderRepository orderRepository)
        {
            _orderRepository = orderRepository;

            _logger = LogHost.GetLogger<OrderChangesSaver>();
        }

        public void Enqueue(OrderChange change)
        {
            // Changes are refused only while finishing; in None or BackgroundSaving they are
            // accepted.
            if (Interlocked.Read(ref _state) == State.Finishing)
                throw new InvalidOperationException("Cannnot queue a change while the queue is finishing.");

            _logger.LogInformation("Enqueue {ChangeName} for {Id}.", change.Name, change.ObjectId);

            _changes.Enqueue(change);
            StartSavingChangesInBackground(_changes);
        }

        private void StartSavingChangesInBackground(ConcurrentQueue<OrderChange> changes)
        {
            // Only the caller that moves the state from None to BackgroundSaving creates the token
            // source and the loop; later calls just add to the queue the running loop reads.
            if (Interlocked.CompareExchange(ref _state, State.BackgroundSaving, State.None) == State.None)
            {
                _logger.LogInformation("Start saving changes in background.");

                _cts = new CancellationTokenSource();
                _backgroundSaving = SaveChangesInBackground(changes, _cts.Token);
            }
        }

        public async Task SaveChangesInBackground(ConcurrentQueue<OrderChange> changes, CancellationToken token)
        {
            try
            {
                // The loop exits only once cancellation is requested and the queue is empty, so
                // three changes queued at cancel time are still saved before it ends.
                while (!token.IsCancellationRequested || !changes.IsEmpty)
                {
                    // The change is dequeued only after its save succeeds, so a failing change
                    // stays at the head for the foreground retry.
                    if (changes.TryPeek(out var change))
                    {
                        await SaveChange(change).ConfigureAwait(false);
                        changes.TryDequeue(out _);
                    }
                    else
                    {
                        await Delay(token)
                            .ConfigureAwait(false);
                    }
                }
            }
            catch (Exception e)
            {
                _logger.LogError(e, "Failed to save changes in background.");
                // Rethrowing faults the task that FinishSavingChanges awaits, which triggers its
                // foreground fallback.
                throw;
            }
        }

        private async Task Delay(CancellationToken token)
        {
            try
            {
                // Passing the token wakes the loop as soon as finishing cancels it, instead of
                // after up to 500 ms; the swallowed cancellation lets the loop recheck its
                // condition.
                await Task.Delay(_waitForChangeDelay, token).ConfigureAwait(false);
            }
            catch 
            {
                //task cancelled, stop delaying
            }
        }

        public async Task FinishSavingChanges()
        {
            // Nothing is done when no background loop was ever started.
            if (_backgroundSaving != null)
            {
                try
                {
                    await FinishBackgroundChanges(_backgroundSaving).ConfigureAwait(false);
                }
                catch (Exception e)
                {
                    _logger.LogWarning(
                        "Background changes saving has finished with an error: {Error}",
                        e.Message);

                    await SaveChangesInForeground(_changes).ConfigureAwait(false);
                }
                finally
                {
                    ResetState();
                }
                
                _logger.LogInformation("Finished saving changes.");
            }
        }

        public Task FinishBackgroundChanges(Task backgroundChangesSaving)
        {
            // Finishing succeeds only from BackgroundSaving; any other state yields a faulted
            // task, which FinishSavingChanges treats like a failed loop.
            if(Interlocked.CompareExchange(ref _state, State.Finishing, State.BackgroundSaving) == State.BackgroundSaving)
            {
                _logger.LogInformation("Finishing saving changes in background.");

                _cts?.Cancel();
                _cts?.Dispose();
                _cts = null;

                return backgroundChangesSaving;
            }

            return Task.FromException(new InvalidOperationException("Background changes saving was already finished."));
        }

        public async Task SaveChangesInForeground(ConcurrentQueue<OrderChange> changes)
        {
            _logger.LogInformation("Start saving changes in foreground.");

            while (changes.TryPeek(out var change))
            {
                await SaveChange(change).ConfigureAwait(false);
                changes.TryDequeue(out _);
            }
        }

        public async Task SaveChange(OrderChange change)
        {
            _logger.LogInformation("Saving {ChangeName} for {Id}.", change.Name, change.ObjectId);

            await change.Save(_orderRepository).ConfigureAwait(false);

            _logger.LogInformation("Saved {ChangeName} for {Id}.", change.Name, change.ObjectId);
        }

        /// <summary>
        /// Returning to None lets the next Enqueue start a fresh loop.
        /// </summary>
        private void ResetState() => Interlocked.Exchange(ref _state, State.None);

        /// <summary>
        /// A change still being saved counts as pending, because it leaves the queue only after its
        /// save.
        /// </summary>
        public bool IsFinished() => _changes.IsEmpty;

        private static class State
        {
            public static int None = 0;
            public static int BackgroundSaving = 1;
            public static int Finishing = 2;
        }

    }
}
