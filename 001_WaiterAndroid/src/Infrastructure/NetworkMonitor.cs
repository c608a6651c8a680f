/*
 * Tracks whether any network is available. It registers itself as a callback with the Android
 * connectivity manager and keeps a list of the networks the system reports. OnAvailable adds a
 * network's string form, OnLost removes it, and availability simply means the list is not empty.
 * Both methods compare availability before and after the change and raise
 * NetworkAvailabilityChanged only when it flips, so listeners see transitions rather than every
 * network event. OnLosing and OnUnavailable only log and leave the list and availability
 * untouched.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Net;
using Arbus.Network;
using Microsoft.Extensions.Logging;
using Waiter.Mobile.Core.Infrastructure.Logging;

namespace WaiterAndroid.Infrastructure
{
    public class NetworkMonitor : ConnectivityManager.NetworkCallback, INetworkMonitor
    {
        public event EventHandler<bool>? NetworkAvailabilityChanged;

        public bool IsNetworkAvailable => _availableNetworkAdapters.Count > 0;

        /// <summary>
        /// Holds the string form of each available network, and the capacity of 3 is only an
        /// initial hint. A network reported twice is stored twice, and each Remove drops a single
        /// matching entry.
        /// </summary>
        private readonly List<string> _availableNetworkAdapters = new List<string>(3);
        private readonly ILogger<NetworkMonitor> _logger = LogHost.GetLogger<NetworkMonitor>();

        public NetworkMonitor()
        {
            var cm = (ConnectivityManager)Application.Context.GetSystemService(Context.ConnectivityService)!;
            var builder = new NetworkRequest.Builder();

            // The request is built with no added criteria. Because registration happens in the
            // constructor, callbacks can start arriving as soon as the object exists.
            cm.RegisterNetworkCallback(builder.Build(), this);
        }

        public override void OnAvailable(Network network)
        {
            // Example: with an empty list, adding one network turns availability from false to
            // true and the event fires with true. Adding a second network leaves it true, so
            // nothing fires.
            var wasNetworkAvailable = IsNetworkAvailable;

            base.OnAvailable(network);

            _availableNetworkAdapters.Add(network.ToString());
            _logger.LogInformation("Network Available. {NetworkAdaptersCount} network adapters.", _availableNetworkAdapters.Count);

            if (wasNetworkAvailable != IsNetworkAvailable)
            {
                NetworkAvailabilityChanged?.Invoke(this, IsNetworkAvailable);
            }
        }

        public override void OnLosing(Network network, int maxMsToLive)
        {
            base.OnLosing(network, maxMsToLive);
            _logger.LogInformation("Losing Network. {NetworkAdaptersCount} network adapters.", _availableNetworkAdapters.Count);
        }

        public override void OnLost(Network network)
        {
            var wasNetworkAvailable = IsNetworkAvailable;

            base.OnLost(network);

            // Removing a network that was never added leaves the list unchanged, so availability
            // does not flip and no event is raised.
            _availableNetworkAdapters.Remove(network.ToString());
            _logger.LogInformation("Network Lost. {NetworkAdaptersCount} network adapters.", _availableNetworkAdapters.Count);

            if (wasNetworkAvailable != IsNetworkAvailable)
            {
                NetworkAvailabilityChanged?.Invoke(this, IsNetworkAvailable);
            }
        }

        public override void OnUnavailable()
        {
            if (OperatingSystem.IsAndroidVersionAtLeast(26))
            {
                // https://developer.android.com/reference/android/net/ConnectivityManager.NetworkCallback#onUnavailable()
                base.OnUnavailable();
            }

            _logger.LogInformation("Network Unavailable.");

            // the OS still reports AVAILABILITY_CHANGED meaning the INetworkMonitor.IsNetworkAvailable equal true, so we do not handle this event
        }
    }
}
