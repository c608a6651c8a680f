// Stand-in for Maui Essentials as the phone has it (the served net10.0 build only throws): the app's small key/value settings.
namespace Microsoft.Maui.Storage;

public interface IPreferences
{
    T Get<T>(string key, T defaultValue);

    void Set<T>(string key, T value);
}
