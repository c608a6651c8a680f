/*
 * Wraps one ASP.NET SignalR client hub connection. It sends the user id in a WaiterId header,
 * offers chainable On methods for hub events, and reconnects whenever the connection closes.
 * Connect retries Start with Polly until it succeeds or the shared cancellation source is
 * cancelled. It uses a server-sent events transport that only logs exceptions thrown while it
 * handles a lost connection. Disconnect disposes the subscriptions and detaches the connection
 * events. It then cancels the source, waits for any pending reconnect, and disposes the
 * connection. The cancellation source is disposed there, and nothing in the class creates a new
 * one.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.AspNet.SignalR.Client;
using Microsoft.AspNet.SignalR.Client.Transports;
using Microsoft.Extensions.Logging;
using Polly;
using Waiter.Mobile.Core.Infrastructure.Logging;

namespace Waiter.Mobile.Core.Infrastructure.Notifications.PushNotifications.Local
{
    public class SignalRConnection
    {
        private readonly string _hubName;
        private readonly HubConnection _hubConnection;
        private readonly IHubProxy _hubProxy;
        /// <summary>
        /// Holds the handles returned by the proxy's On calls so Disconnect can dispose them all.
        /// </summary>
        private readonly List<IDisposable> _subscriptions = new List<IDisposable>();
        /// <summary>
        /// Holds the latest reconnect started by OnConnectionClosed. It is null until the first
        /// close, and Disconnect awaits it before disposing the connection.
        /// </summary>
        private Task _reconnectTask;

        private readonly ILogger<SignalRConnection> _logger = LogHost.GetLogger<SignalRConnection>();
        private readonly System.Threading.CancellationTokenSource _cancellationTokenSource = new System.Threading.CancellationTokenSource();

        public SignalRConnection(string url, string hubName, string userId)
        {
            _hubName = hubName;

            var hubConnection = new UrlEscapedHubConnection(url);
            // The header is set before Start, so it goes out with the connection requests.
            hubConnection.Headers.Add("WaiterId", userId);
            _hubConnection = hubConnection;

            _hubConnection.Error += OnConnectionError;
            _hubConnection.StateChanged += OnConnectionStateChanged;
            _hubConnection.Closed += OnConnectionClosed;
            _hubProxy = _hubConnection.CreateHubProxy(hubName);
        }

        private void OnConnectionError(Exception exception)
        {
            _logger.LogError(exception, "{HubName} connection error", _hubName);
        }

        private void OnConnectionStateChanged(StateChange stateChange)
        {
            _logger.LogInformation("Connection to {Hub} changed from {OldState} to {NewState}", _hubName, stateChange.OldState, stateChange.NewState);
        }

        private async void OnConnectionClosed()
        {
            _logger.LogInformation("Connection to {HubName} closed", _hubName);

            // The check "_reconnectTask?.IsCompleted != false" passes when no reconnect exists yet
            // (null is not false) or the previous one has finished. A close that arrives while a
            // reconnect is still pending therefore does not start a second one.
            if (!_cancellationTokenSource.IsCancellationRequested && _reconnectTask?.IsCompleted != false)
            {
                _reconnectTask = Connect();
                await _reconnectTask.ConfigureAwait(false);
            }
        }

        public async Task Connect()
        {
            try
            {
                // RetryForeverAsync waits for nothing between attempts, and each attempt builds a
                // new transport. Once the token is cancelled, Polly throws
                // OperationCanceledException. The catch below logs it, so the returned task still
                // completes normally for Disconnect to await.
                await Policy
                    .Handle<Exception>()
                    .RetryForeverAsync(e => _logger.LogError(e, "Failed to start connection to {HubName}. Retrying", _hubName))
                    .ExecuteAsync(_ => _hubConnection.Start(new SafeServerSentEventsTransport()), _cancellationTokenSource.Token)
                    .ConfigureAwait(false);

                _logger.LogInformation("Successfully connected to {HubName}", _hubName);
            }
            catch (Exception e)
            {
                _logger.LogError(e, "Failed to start connection to {HubName}", _hubName);
            }
        }

        public async Task Disconnect()
        {
            try
            {
                // The Closed handler is detached before the source is cancelled. A close raised
                // during shutdown then has no handler to start another reconnect.
                RemoveSubscriptions();
                DisposeDelegatesFromConnection();

                // Waiting here keeps the connection from being disposed while a reconnect may
                // still be calling Start on it.
                await AwaitReconnectTask().ConfigureAwait(false);

                _hubConnection.Dispose();

                _logger.LogInformation("Disconnected from {HubName}", _hubName);
            }
            catch (Exception e)
            {
                _logger.LogError(e, "Error while disconnecting from {HubName}", _hubName);
            }
        }

        #region Subscriptions methods

        /// <summary>
        /// Returns the same instance so subscriptions can be chained after the constructor.
        /// </summary>
        public SignalRConnection On<T>(string eventName, Action<T> onData)
        {
            _subscriptions.Add(_hubProxy.On(eventName, onData));
            return this;
        }

        public SignalRConnection On<T1, T2, T3>(string eventName, Action<T1, T2, T3> onData)
        {
            _subscriptions.Add(_hubProxy.On(eventName, onData));
            return this;
        }

        private void RemoveSubscriptions()
        {
            _subscriptions.ForEach(x => x.Dispose());
            _subscriptions.Clear();
        }

        #endregion Subscriptions methods

        private void DisposeDelegatesFromConnection()
        {
            _hubConnection.Error -= OnConnectionError;
            _hubConnection.StateChanged -= OnConnectionStateChanged;
            _hubConnection.Closed -= OnConnectionClosed;
        }

        private async Task AwaitReconnectTask()
        {
            // Cancelling stops a Connect that is still retrying and makes later close events skip
            // reconnecting.
            await _cancellationTokenSource.CancelAsync().ConfigureAwait(false);
            _cancellationTokenSource.Dispose();

            if (_reconnectTask != null)
            {
                await _reconnectTask.ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Calls the base LostConnection and logs any exception it throws instead of letting it
        /// escape the transport.
        /// </summary>
        private class SafeServerSentEventsTransport : ServerSentEventsTransport
        {
            private readonly ILogger<SafeServerSentEventsTransport> _logger = LogHost.GetLogger<SafeServerSentEventsTransport>();

            public override void LostConnection(IConnection connection)
            {
                try
                {
                    base.LostConnection(connection);
                }
                catch (Exception e)
                {
                    _logger.LogError(e, "Exception occured due {MethodName}", nameof(LostConnection));
                }
            }
        }

        private class UrlEscapedHubConnection : HubConnection
        {
            public UrlEscapedHubConnection(string url) : base(url)
            {
            }

            /// <summary>
            /// Passes the base connection data through WebUtility.UrlEncode, so reserved characters
            /// are escaped before sending; a space, for example, becomes "+".
            /// </summary>
            protected override string OnSending()
            {
                return System.Net.WebUtility.UrlEncode(base.OnSending());
            }
        }
    }
}
