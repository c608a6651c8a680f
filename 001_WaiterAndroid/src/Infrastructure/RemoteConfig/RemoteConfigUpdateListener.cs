/*
 * Listens for Firebase Remote Config updates. On each update it activates the fetched values and
 * runs the supplied callback once activation succeeds. Update errors are discarded.
 */
using System;
using Android.Gms.Tasks;
using Firebase.RemoteConfig;

namespace WaiterAndroid.Infrastructure.RemoteConfig
{
    public class RemoteConfigUpdateListener : Java.Lang.Object, IConfigUpdateListener
    {
        private readonly Action _onUpdate;

        public RemoteConfigUpdateListener(Action onUpdate)
        {
            _onUpdate = onUpdate;
        }

        /// <summary>
        /// No-op.
        /// </summary>
        public void OnError(FirebaseRemoteConfigException exception) => _ = exception;

        public void OnUpdate(ConfigUpdate configUpdate)
        {
            // The callback runs only after activation succeeds, so code it triggers reads the
            // newly activated values.
            FirebaseRemoteConfig.Instance.Activate().AddOnSuccessListener(new RemoteConfigSuccessFetchAndActivateListener(_onUpdate));
        }
    }
}
