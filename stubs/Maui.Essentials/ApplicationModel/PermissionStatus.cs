// Stand-in for Maui Essentials as the phone has it (the served net10.0 build only throws): the answer to a permission request.
namespace Microsoft.Maui.ApplicationModel;

public enum PermissionStatus
{
    Unknown,
    Denied,
    Granted
}
