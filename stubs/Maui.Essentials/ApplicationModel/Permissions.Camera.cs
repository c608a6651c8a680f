// Stand-in for Maui Essentials as the phone has it (the served net10.0 build only throws): the camera permission.
namespace Microsoft.Maui.ApplicationModel;

public static partial class Permissions
{
    /// <summary>
    /// Always granted: the stand-in phone has a camera and its user allows it.
    /// </summary>
    public class Camera : BasePermission
    {
        public override Task<PermissionStatus> RequestAsync() => Task.FromResult(PermissionStatus.Granted);
    }
}
