// Stand-in for Maui Essentials as the phone has it (the served net10.0 build only throws): the app's settings store.
namespace Microsoft.Maui.Storage;

public static class Preferences
{
    /// <summary>
    /// Kept across runs in preferences.json under the app's data folder: $WAITER_DATA_DIR if set,
    /// else the user's local application data folder + "Waiter".
    /// </summary>
    public static IPreferences Default { get; } = new FilePreferences();
}
