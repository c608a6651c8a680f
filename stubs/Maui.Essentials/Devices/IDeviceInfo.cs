// Stand-in for Maui Essentials as the phone has it (the served net10.0 build only throws): what is known about the device.
namespace Microsoft.Maui.Devices;

public interface IDeviceInfo
{
    string Model { get; }

    string Manufacturer { get; }

    string Name { get; }

    string VersionString { get; }

    Version Version { get; }

    DevicePlatform Platform { get; }

    DeviceIdiom Idiom { get; }

    DeviceType DeviceType { get; }
}
