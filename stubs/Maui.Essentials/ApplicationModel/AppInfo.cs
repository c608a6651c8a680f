// Stand-in for Maui Essentials as the phone has it (the served net10.0 build only throws): the app's own settings page.
namespace Microsoft.Maui.ApplicationModel;

public static class AppInfo
{
    /// <summary>
    /// Does nothing: this stand-in phone has no system settings page to open.
    /// </summary>
    public static void ShowSettingsUI()
    {
    }
}
