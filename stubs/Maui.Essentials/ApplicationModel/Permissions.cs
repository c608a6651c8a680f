// Stand-in for Maui Essentials as the phone has it (the served net10.0 build only throws): asking the user for a permission.
namespace Microsoft.Maui.ApplicationModel;

public static partial class Permissions
{
    public static Task<PermissionStatus> RequestAsync<TPermission>()
        where TPermission : BasePermission, new()
    {
        return new TPermission().RequestAsync();
    }
}
