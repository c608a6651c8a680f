/*
 * Adapts a .NET Action into a Google Play services task success listener. It runs the action when
 * the task succeeds and ignores the task's result.
 */
using System;
using Android.Gms.Tasks;
using Java.Lang;

namespace WaiterAndroid.Infrastructure.RemoteConfig
{
    public class RemoteConfigSuccessFetchAndActivateListener : Java.Lang.Object, IOnSuccessListener
    {
        private readonly Action _action;

        public RemoteConfigSuccessFetchAndActivateListener(Action action)
        {
            _action = action;
        }

        public void OnSuccess(Java.Lang.Object result)
        {
            _action();
        }
    }
}
