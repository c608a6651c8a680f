// Stand-in for Maui Essentials as the phone has it (the served net10.0 build only throws): one kind of permission.
namespace Microsoft.Maui.ApplicationModel;

public static partial class Permissions
{
    public abstract class BasePermission
    {
        public abstract Task<PermissionStatus> RequestAsync();
    }
}
