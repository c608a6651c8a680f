// Stand-in for Maui Essentials as the phone has it (the served net10.0 build only throws): whether the device is real or an emulator.
namespace Microsoft.Maui.Devices;

public enum DeviceType
{
    Unknown,
    Physical,
    Virtual
}
