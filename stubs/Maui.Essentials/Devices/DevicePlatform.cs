// Stand-in for Maui Essentials as the phone has it (the served net10.0 build only throws): the operating system of the device.
namespace Microsoft.Maui.Devices;

public readonly record struct DevicePlatform
{
    private readonly string _name;

    private DevicePlatform(string name) => _name = name;

    public static DevicePlatform Android { get; } = new("Android");

    public override string ToString() => _name ?? string.Empty;
}
