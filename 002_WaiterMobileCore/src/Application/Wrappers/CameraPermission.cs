/*
 * Requests camera permission and runs the given action only when it is granted. Otherwise it shows
 * an alert that opens the app's settings page if the positive button is chosen.
 */
using System;
using Microsoft.Maui.ApplicationModel;
using Waiter.Mobile.Core.UI.AlertDialog;
using Waiter.Shared.Resources;

namespace Waiter.Mobile.Core.Application.Wrappers
{
    public static class CameraPermission
    {
        /// <summary>
        /// Being async void, it returns to the caller before the request completes, so the caller
        /// cannot await the outcome.
        /// </summary>
        public static async void CheckPermission(Action grantedAction)
        {
            // ConfigureAwait(true) resumes on the captured context, so the action and the alert
            // run there.
            var permissionStatus = await Permissions.RequestAsync<Permissions.Camera>()
                .ConfigureAwait(true);
        
            if (permissionStatus == PermissionStatus.Granted)
            {
                grantedAction.Invoke();
            }
            else
            {
                var alert = Alert
                    .Builder
                    .SetTitle(Translate.CameraAccess)
                    .SetMessage(Translate.AllowAccessYourCameraToScanBarcodes)
                    .AddPositiveButton(Translate.settings)
                    .AddNegativeButton(Translate.NotNow);

                var result = await alert.Show().ConfigureAwait(true);

                if (result == Alert.Choice.Positive)
                {
                    AppInfo.ShowSettingsUI();
                }
            }
        }
    }
}
