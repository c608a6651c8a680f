// Stand-in for Maui Essentials as the phone has it (the served net10.0 build only throws): the device, a physical Android 14 phone.
namespace Microsoft.Maui.Devices;

public static class DeviceInfo
{
    public static string Model => "Android phone";

    public static string Manufacturer => "Generic";

    public static string Name => "Waiter phone";

    public static string VersionString => "14";

    public static Version Version { get; } = new(14, 0);

    public static DevicePlatform Platform => DevicePlatform.Android;

    public static DeviceIdiom Idiom => DeviceIdiom.Phone;

    public static DeviceType DeviceType => DeviceType.Physical;
}
