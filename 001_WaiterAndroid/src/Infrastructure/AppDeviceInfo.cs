/*
 * Reports through the shared DeviceInfo contract whether the device has any camera, by asking the
 * application context's package manager for the any-camera system feature.
 */
using System;
using Android.App;
using Android.Content.PM;
using Waiter.Mobile.Core.Infrastructure.Essentials;

namespace WaiterAndroid.Infrastructure
{
    public class AppDeviceInfo : DeviceInfo
    {
        public override bool CameraIsAvailable
        {
            get
            {
                // A missing package manager raises an exception instead of reporting that no
                // camera is present.
                if (Application.Context.PackageManager == null)
                {
                    throw new InvalidOperationException($"{nameof(Application.Context.PackageManager)} was null");
                }

                return Application.Context.PackageManager.HasSystemFeature(PackageManager.FeatureCameraAny);
            }
        }
    }
}
